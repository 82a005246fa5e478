/*
 * Repeatable assembly-level attribute that pairs a view type with a view model type. Both are set
 * in the constructor and are read-only afterward.
 */
namespace Lorvinix.Mobile.ViewModels
{
    using System;

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public class ViewMappingAttribute : Attribute
    {
        #region Constructors

        public ViewMappingAttribute(Type viewType, Type viewModelType)
        {
            ViewType = viewType;
            ViewModelType = viewModelType;
        }

        #endregion

        #region Properties

        public Type ViewType { get; private set; }

        public Type ViewModelType { get; private set; }

        #endregion
    }
}
