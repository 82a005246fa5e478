/*
 * Defines an abstract development-tool view model whose only addition to its base is a read-only
 * string Value that subclasses supply.
 */
namespace Lorvinix.Mobile.ViewModels.DevelopmentTools
{
    public abstract class LabelDevelopmentToolViewModel : DevelopmentToolViewModel
    {
        #region Properties

        public abstract string Value { get; }

        #endregion

        #region Constructors

        protected LabelDevelopmentToolViewModel(string title)
            : base(title)
        {
        }

        #endregion
    }
}
