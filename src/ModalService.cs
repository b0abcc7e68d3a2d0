/*
 * Keeps the most recently registered container and routes every show, hide, reorder and clear
 * through it, calling Update after each change. The order of the container's list is the stacking
 * order: showing a modal moves it to the end, which makes it top. Result calls reset the modal's
 * pending result, show it, wait for a value or cancellation, then hide it.
 */
using Solrotix.Modals.Abstractions.Interfaces;

namespace Solrotix.Modals
{
    public class ModalService : IModalService
    {
        public IModalContainer? Container { get; private set; }

        // IModalService.Modals throws until a container is registered
        private IModalContainer Registered => ((IModalService)this).Modals is { } ? Container! : null!;

        public Task RegisterContainer(IModalContainer container)
        {
            Container = container;
            return Task.CompletedTask;
        }

        public Task BringTop(IModal modal)
        {
            var container = Registered;
            // Remove does nothing for a modal not yet listed, so this also adds one made outside
            // the service. For example, [A, B] with BringTop(A) becomes [B, A].
            container.Modals.Remove(modal);
            container.Modals.Add(modal);
            return container.Update();
        }

        public async Task HideModal(IModal modal)
        {
            await modal.Hide();
            // The modal stays in the container's list; only its IsShown flag changes.
            await Registered.Update();
        }

        public async Task ShowModal(IModal modal)
        {
            await modal.Show();
            await BringTop(modal);
        }

        public async Task<TModal> ShowModal<TModal, TCtx>(TCtx ctx) where TModal : IModal<TCtx> where TCtx : IModalContext
        {
            // The context is registered before showing, so the first Update already renders with
            // it.
            var modal = await Registered.Instantiate<TModal>();
            await modal.RegisterContext(ctx);
            await ShowModal(modal);
            return modal;
        }

        public async Task<TResult> ShowModalAndAwaitResult<TResult, TCtx>(IResultModal<TResult, TCtx> resultModal,
            CancellationToken? cancellationToken = null) where TCtx : IModalContext
        {
            await resultModal.ResetResult();
            await ShowModal(resultModal);
            var result = await resultModal.AwaitResult(cancellationToken);
            await HideModal(resultModal);
            return result!;
        }

        public async Task<TResult?> ShowModalAndAwaitResult<TModal, TResult, TCtx>(TCtx ctx,
            CancellationToken? cancellationToken = null)
            where TModal : IResultModal<TResult, TCtx> where TCtx : IModalContext
        {
            var modal = await Registered.Instantiate<TModal>();
            await modal.RegisterContext(ctx);
            return await ShowModalAndAwaitResult<TResult, TCtx>(modal, cancellationToken);
        }

        public async Task Clear()
        {
            var container = Registered;
            // Hiding result modals first ends their pending waits with a default result before the
            // list is emptied.
            await Task.WhenAll(container.Modals.Select(modal => modal.Hide()));
            container.Modals.Clear();
            await container.Update();
        }
    }
}
