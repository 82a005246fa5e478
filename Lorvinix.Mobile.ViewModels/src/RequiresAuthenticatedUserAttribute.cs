namespace Lorvinix.Mobile.ViewModels
{
    using System;

    /// <summary>
    /// Marks the view as forbidden until the user is logged in.  
    /// This is primarily used for active user settings, for whom its functionality does not make sense without user settings.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class RequiresAuthenticatedUserAttribute : Attribute
    {
    }
}
