/*
 * Base for modals that keep their own visibility flag and context, while their stacking order
 * comes from the service's container list. ZIndex and IsTop are worked out on each read by
 * filtering that list to shown modals. So they change as soon as another modal is shown, hidden or
 * moved.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Solrotix.Modals.Abstractions.Interfaces;

namespace Solrotix.Modals
{
    public abstract class Modal<TCtx> : IModal<TCtx> where TCtx : IModalContext
    {
        protected Modal(IModalService modalService)
        {
            ModalService = modalService;
        }

        protected IModalService ModalService { get; }

        public virtual string? Class => null;

        public virtual string? Style => null;

        /// <summary>
        /// This is -1 when the modal is not shown, since IndexOf then finds nothing. With two shown
        /// modals, the later one in the list gets 1.
        /// </summary>
        public int ZIndex => Shown.IndexOf(this);

        public RenderFragment? Content => BuildRenderTree;

        public bool IsShown { get; private set; }

        public bool IsTop => Shown.LastOrDefault() == this;

        public TCtx Context { get; private set; } = default!;

        private List<IModal> Shown => ModalService.Modals.Where(m => m.IsShown).ToList();

        public virtual Task Show()
        {
            IsShown = true;
            return Task.CompletedTask;
        }

        public virtual Task Hide()
        {
            IsShown = false;
            return Task.CompletedTask;
        }

        public Task RegisterContext(TCtx ctx)
        {
            Context = ctx;
            return Task.CompletedTask;
        }

        protected virtual void BuildRenderTree(RenderTreeBuilder builder) { }
    }
}
