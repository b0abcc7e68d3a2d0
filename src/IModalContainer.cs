namespace Solrotix.Modals.Abstractions.Interfaces
{
    /// <summary>
    /// a container is responsible for storing and displaying modals
    /// </summary>
    public interface IModalContainer
    {
        /// <summary>
        /// the list of modals this container stores and displays
        /// </summary>
        public List<IModal> Modals { get; set; }

        public Task Update();

        /// <summary>
        /// creates a new modal of the given type for this container
        /// </summary>
        public Task<TModal> Instantiate<TModal>() where TModal : IModal;
    }
}
