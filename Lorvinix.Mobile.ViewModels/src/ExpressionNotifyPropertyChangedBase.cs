/*
 * Adds lambda overloads on top of the string-named SetPropertyField, RaisePropertyChanging and
 * RaisePropertyChanged inherited from NotifyPropertyChangedBase. Each takes an expression such as
 * () => Title, turns it into the name "Title" and forwards it, so a renamed property is caught at
 * compile time.
 */
using Cirrious.CrossCore.Core;
using Libronix.Utility;
using Libronix.Utility.Logging;
using System;
using System.Linq.Expressions;

namespace Lorvinix.Mobile.ViewModels
{
    public abstract class ExpressionNotifyPropertyChangedBase : NotifyPropertyChangedBase
    {
        protected ExpressionNotifyPropertyChangedBase()
        {
        }

        protected bool SetPropertyField<T>(Expression<Func<T>> property, T newValue, ref T field)
        {
            var propertyName = this.GetPropertyNameFromExpression(property);

            return SetPropertyField(propertyName, newValue, ref field);
        }

        protected void RaisePropertyChanging<T>(Expression<Func<T>> property)
        {
            var propertyName = this.GetPropertyNameFromExpression(property);

            RaisePropertyChanging(propertyName);
        }

        protected void RaisePropertyChanged<T>(Expression<Func<T>> property)
        {
            var propertyName = this.GetPropertyNameFromExpression(property);

            RaisePropertyChanged(propertyName);
        }
    }
}
