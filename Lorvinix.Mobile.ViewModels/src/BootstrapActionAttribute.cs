namespace Lorvinix.Mobile.ViewModels
{
    using System;

    /// <summary>
    /// Naively report certain bootstrap actions some view models expect to run first.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public class BootstrapActionAttribute : Attribute
    {
        #region Fields

        /// <summary>
        /// Kept read-only so an attribute instance always reports the same action type.
        /// </summary>
        private readonly Type m_type;

        #endregion

        #region Constructors

        /// <summary>
        /// Type is stored as given; null is not rejected here.
        /// </summary>
        public BootstrapActionAttribute(Type type)
        {
            this.m_type = type;
        }

        #endregion

        #region Properties

        public Type Type { get { return this.m_type; } }

        #endregion
    }
}
