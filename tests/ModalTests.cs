/*
 * Drives the service through a display rendered with bUnit. The tests show modals by type or
 * directly and await their results. They check stacking, hiding and clearing against both the
 * service's list and the rendered markup.
 */
global using Solrotix.Modals;
global using Solrotix.Modals.Abstractions.Interfaces;
using Bunit;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Modals.Tests
{
    public record Ask(string Text, bool CloseOnClickOutside = false) : IModalContext;

    public class ModalTests : BunitContext
    {
        private readonly IRenderedComponent<ModalDisplay> _display;
        private readonly IModalService _service;

        public ModalTests()
        {
            Services.AddScoped<IModalService, ModalService>();
            _display = Render<ModalDisplay>();
            _service = Services.GetRequiredService<IModalService>();
        }

        private Task<AskModal> Show() => _service.ShowModal<AskModal, Ask>(new Ask("a"));

        /// <summary>
        /// The five-second WaitAsync turns a wait that never ends into a TimeoutException instead
        /// of a hung test.
        /// </summary>
        private Task<string?> Ask(bool outside = false, CancellationToken? token = null) => _service
            .ShowModalAndAwaitResult<AskModal, string, Ask>(new Ask("a", outside), token).WaitAsync(TimeSpan.FromSeconds(5));

        [Fact]
        public async Task AwaitsTheResultOrTheCancelThenHides()
        {
            var answer = Ask();
            _display.Find(".ok").Click();
            Assert.Equal("a", await answer);
            // A token that is already cancelled ends the wait at once with null, and the modal is
            // hidden again afterward.
            Assert.Null(await Ask(token: new CancellationToken(true)));
            Assert.Empty(_display.FindAll(".box"));
        }

        [Fact]
        public async Task HidingOrClearingEndsTheWaitAndOutsideClicksHideOnlyWhenAllowed()
        {
            var kept = Ask();
            // A backdrop click on a modal shown without CloseOnClickOutside leaves its wait
            // pending.
            _display.Find(".box").ParentElement!.Click();
            var closed = Ask(outside: true);
            _display.FindAll(".box")[1].ParentElement!.Click();
            Assert.Null(await closed);
            // Find returns the first match, which is the still-open modal from the first Ask.
            _display.Find(".close").Click();
            Assert.Null(await kept);
            // Hidden modals remain in the service's list; only Clear removes them.
            Assert.Equal(2, _service.Modals.Count);
            var answer = Ask();
            await _service.Clear();
            Assert.Null(await answer);
            Assert.Empty(_service.Modals);
        }

        [Fact]
        public async Task ShowsByTypeOrMadeOutsideOnTopOfTheShownModals()
        {
            var bottom = await Show();
            var top = new AskModal(_service);
            await _service.ShowModal(top);
            Assert.True(top.IsTop && !bottom.IsTop && top.ZIndex == 1 && _service.Modals.Count == 2);
            await _service.BringTop(bottom);
            Assert.True(bottom.IsTop && top.ZIndex == 0);
            Assert.Contains("z-index: 1", _display.FindAll(".box")[1].ParentElement!.GetAttribute("style"));
            await _service.HideModal(top);
            // ZIndex counts only shown modals, so hiding top leaves bottom at 0.
            Assert.Equal(0, bottom.ZIndex);
        }

        [Fact]
        public async Task CallsGoToTheRegisteredContainerAndThrowBeforeOne()
        {
            // A service that was never given a container throws on its calls; here that is an
            // ArgumentNullException.
            await Assert.ThrowsAsync<ArgumentNullException>(() => new ModalService().Clear());
            var other = Render<ModalDisplay>();
            await Show();
            // The service keeps only the latest registered container, so the new modal lands in
            // the display rendered last.
            Assert.Single(other.Instance.Modals);
        }
    }
}
