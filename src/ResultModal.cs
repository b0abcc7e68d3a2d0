/*
 * Adds one pending result to a modal through a TaskCompletionSource that SetResult completes and
 * ResetResult replaces. Hiding without a result resets it. That completes the old source with
 * default, so an AwaitResult caller wakes and gets default back.
 */
using Solrotix.Modals.Abstractions.Interfaces;

namespace Solrotix.Modals
{
    public abstract class ResultModal<TResult, TCtx> : Modal<TCtx>, IResultModal<TResult, TCtx>
        where TCtx : IModalContext
    {
        private TaskCompletionSource<TResult?> _result = new(TaskCreationOptions.RunContinuationsAsynchronously);

        protected ResultModal(IModalService modalService) : base(modalService) { }

        public bool ResultAvailable => _result.Task.IsCompleted;

        public TResult? Result => ResultAvailable ? _result.Task.Result : default;

        protected void SetResult(TResult? value) => _result.TrySetResult(value);

        public async Task<TResult?> AwaitResult(CancellationToken? cancellationToken = null)
        {
            // WhenAny does not throw when the delay is cancelled. So cancellation returns Result,
            // which is default when nothing was set, rather than raising an exception.
            await Task.WhenAny(_result.Task, Task.Delay(Timeout.Infinite, cancellationToken ?? CancellationToken.None));
            return Result;
        }

        public Task ResetResult()
        {
            _result.TrySetResult(default);
            _result = new(TaskCreationOptions.RunContinuationsAsynchronously);
            return Task.CompletedTask;
        }

        public override async Task Hide()
        {
            await base.Hide();
            if (!ResultAvailable)
            {
                await ResetResult();
            }
        }
    }
}
