/*
 * Contract for a service that exposes a StringResources object.
 */
namespace Lorvinix.Mobile.ViewModels.Services
{
    using Lorvinix.Mobile.ViewModels.Util;

    public interface IStringResourcesService
    {
        #region Properties

        StringResources StringResources { get; }

        #endregion
    }}
