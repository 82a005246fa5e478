/*
 * Extension methods that weakly subscribe a handler to an event found by name through reflection.
 * The three source-based overloads look the event up on TSource and pass the EventInfo to a
 * WeakSubscribe overload that matches the handler's argument type. The last overload builds a
 * GenericEventSubscription for generic event arguments.
 */
using System.Reflection;
using Cirrious.CrossCore.Core;
using Cirrious.CrossCore.WeakSubscription;
using Libronix.Utility;

namespace Lorvinix.Mobile.ViewModels.Util
{
    public static class EventUtility
    {
        //http://stackoverflow.com/questions/23408016/adding-an-eventextensions-class-to-replicate-behavior-of-backing-field-event-d
        public static MvxGeneralEventSubscription WeakSubscribe<TSource>(this TSource source, string eventName, System.EventHandler<System.EventArgs> eventHandler)
        {
            // typeof(TSource) is the static type at the call site, so an event declared only on a
            // derived class is not found, and GetRuntimeEvent returns null.
            return typeof(TSource).GetRuntimeEvent(eventName).WeakSubscribe(source, eventHandler);
        }

        public static MvxValueEventSubscription<TArg> WeakSubscribe<TSource, TArg>(this TSource source, string eventName, System.EventHandler<MvxValueEventArgs<TArg>> eventHandler)
        {
            return typeof(TSource).GetRuntimeEvent(eventName).WeakSubscribe<TArg>(source, eventHandler);
        }

        public static GenericEventSubscription<TArg> WeakSubscribe<TSource, TArg>(this TSource source, string eventName, System.EventHandler<GenericEventArgs<TArg>> eventHandler)
        {
            return typeof(TSource).GetRuntimeEvent(eventName).WeakSubscribe<TArg>(source, eventHandler);
        }

        public static GenericEventSubscription<T> WeakSubscribe<T>(this System.Reflection.EventInfo eventInfo, object source, System.EventHandler<GenericEventArgs<T>> eventHandler)
        {
            return new GenericEventSubscription<T>(source, eventInfo, eventHandler);
        }
    }
}
