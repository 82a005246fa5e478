/*
 * Base of every development tool; it holds the title fixed at construction.
 */
namespace Lorvinix.Mobile.ViewModels.DevelopmentTools
{
    public abstract class DevelopmentToolViewModel : ViewModelBase
    {
        protected DevelopmentToolViewModel(string title)
        {
            Title = title;
        }

        public string Title { get; private set; }
    }
}
