/*
 * Wraps a .NET Action as a Java IRunnable, so Android APIs that take a runnable invoke the
 * delegate when they call Run.
 */
using System;

using Java.Lang;

namespace Lorvinix.Mobile.Android
{
    public sealed class ActionRunnable
        : Java.Lang.Object, IRunnable
    {
        private readonly Action m_fn;

        public ActionRunnable(Action fn)
        {
            m_fn = fn;
        }

        public void Run()
        {
            m_fn();
        }
    }
}
