/*
 * A tool that runs as soon as it is picked: DevelopmentToolsViewModel calls Execute instead of
 * showing choices.
 */
namespace Lorvinix.Mobile.ViewModels.DevelopmentTools
{
    public abstract class ActionDevelopmentToolViewModel : DevelopmentToolViewModel
    {
        protected ActionDevelopmentToolViewModel( string title ) : base ( title ) { }

        public abstract void Execute();
    }
}
