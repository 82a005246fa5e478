/*
 * Subscribes to a reflected event that carries GenericEventArgs<T>, through the MvvmCross
 * weak-subscription base, and supplies the delegate type that event requires.
 */
namespace Lorvinix.Mobile.ViewModels.Util
{
    using System;
    using System.Reflection;

    using Cirrious.CrossCore.WeakSubscription;

    using Libronix.Utility;

    public class GenericEventSubscription<T> : MvxWeakEventSubscription<object, GenericEventArgs<T>>
    {
        #region Constructors

        public GenericEventSubscription(object source, EventInfo eventInfo, EventHandler<GenericEventArgs<T>> eventHandler)
            : base(source, eventInfo, eventHandler)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// The base attaches this delegate to the source event, so its type must match the event's
        /// EventHandler&lt;GenericEventArgs&lt;T&gt;&gt; handler type.
        /// </summary>
        protected override Delegate CreateEventHandler()
        {
            return new EventHandler<GenericEventArgs<T>>(this.OnSourceEvent);
        }

        #endregion
    }
}
