/*
 * Defines the context that a typed modal receives through RegisterContext.
 */
namespace Solrotix.Modals.Abstractions.Interfaces
{
    public interface IModalContext
    {
        /// <summary>
        /// IModal&lt;T&gt; forwards this value, using false when Context is null.
        /// </summary>
        bool CloseOnClickOutside { get; }
    }
}
