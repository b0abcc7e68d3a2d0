namespace Solrotix.Modals.Abstractions.Interfaces
{
    /// <summary>
    /// General service for creating and displaying modals
    /// </summary>
    public interface IModalService
    {
        /// <summary>
        /// null until RegisterContainer has been called
        /// </summary>
        IModalContainer? Container { get; }

        /// <summary>
        /// throws ArgumentNullException until a container is registered, so call RegisterContainer
        /// before reading the modals
        /// </summary>
        public List<IModal> Modals => Container?.Modals ??
                                      throw new ArgumentNullException("Container", "Container not yet registered");


        /// <summary>
        /// push a created modal on top of all other modals
        /// </summary>
        public Task BringTop(IModal modal);

        /// <summary>
        /// hide a modal
        /// </summary>
        public Task HideModal(IModal modal);

        /// <summary>
        /// show a modal
        ///
        /// <para>
        /// only use this function for modals created outside the modal service (advanced), otherwise use <see cref="ShowModal{TModal,TCtx}"/> or
        /// <see cref="ShowModalAndAwaitResult{TResult,TCtx}(IResultModal{TResult,TCtx},System.Nullable{System.Threading.CancellationToken})"/>
        /// </para>
        /// </summary>
        public Task ShowModal(IModal modal);

        /// <summary>
        /// show a modal by type
        /// </summary>
        public Task<TModal> ShowModal<TModal, TCtx>(TCtx ctx) where TModal : IModal<TCtx> where TCtx : IModalContext;

        /// <summary>
        /// show a result modal by type and await its result data
        /// </summary>
        public Task<TResult> ShowModalAndAwaitResult<TResult, TCtx>(IResultModal<TResult, TCtx> resultModal,
            CancellationToken? cancellationToken = null) where TCtx : IModalContext;

        /// <summary>
        /// show a result modal by type, instantiate an instance and await its result data
        /// </summary>
        public Task<TResult?> ShowModalAndAwaitResult<TModal, TResult, TCtx>(TCtx ctx,
            CancellationToken? cancellationToken = null)
            where TModal : IResultModal<TResult, TCtx> where TCtx : IModalContext;

        /// <summary>
        /// hide and dispose all modals
        /// </summary>
        public Task Clear();

        /// <summary>
        /// container is required for the functionality of this service <br/>
        /// as container the modal-display is automatically registered default <br/>
        /// you can change the container to create more advanced use cases
        /// <code>
        /// // your service can be a singleton
        /// BackgroundModalDisplay(IModalService modalService)
        /// {
        ///     await modalService.RegisterContainer(this);
        /// }
        /// </code>
        /// </summary>
        public Task RegisterContainer(IModalContainer container);
    }
}
