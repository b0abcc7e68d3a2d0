using Microsoft.AspNetCore.Components;

namespace Solrotix.Modals.Abstractions.Interfaces
{
    public interface IModal
    {
        string? Class { get; }

        string? Style { get; }

        /// <summary>
        /// stacking order among the shown modals
        /// </summary>
        int ZIndex { get; }

        /// <summary>
        /// you can render your modal in this fragment
        /// </summary>
        RenderFragment? Content { get; }

        bool IsShown { get; }

        bool IsTop { get; }

        bool CloseOnClickOutside { get; }

        Task Show();

        Task Hide();
    }

    /// <summary>
    /// a modal bound to a context of type T, which supplies its settings and data
    /// </summary>
    public interface IModal<T> : IModal
        where T : IModalContext
    {
        /// <summary>
        /// you can get access to the context data here
        /// </summary>
        T Context { get; }

        Task RegisterContext(T ctx);

        /// <summary>
        /// explicit default implementation, so a modal with a null context never closes on an
        /// outside click
        /// </summary>
        bool IModal.CloseOnClickOutside => Context?.CloseOnClickOutside ?? false;
    }

    /// <summary>
    /// a modal that also produces a result of type T a caller can wait for
    /// </summary>
    public interface IResultModal<T, TCtx> : IModal<TCtx>, IModal where TCtx : IModalContext
    {
        public bool ResultAvailable { get; }

        T? Result { get; }

        /// <summary>
        /// completes when a result is available or the optional token is cancelled
        /// </summary>
        Task<T?> AwaitResult(CancellationToken? cancellationToken = null);

        Task ResetResult();
    }
}
