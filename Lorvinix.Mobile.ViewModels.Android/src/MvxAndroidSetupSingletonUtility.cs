using System.Collections.Generic;
using System.Threading.Tasks;
using Android.App;
using Android.Util;
using Cirrious.CrossCore.Exceptions;
using Cirrious.MvvmCross.Droid.Platform;

namespace Lorvinix.Mobile.ViewModels.Android
{
    public static class MvxAndroidSetupSingletonUtility
    {
        static readonly string Tag = typeof(MvxAndroidSetupSingletonUtility).Name;
        /// <summary>
        /// A non-null list means an initialisation is in progress, and each entry is a caller
        /// waiting for it. Access is unsynchronised, so calls are assumed to come from one thread.
        /// </summary>
        static List<TaskCompletionSource<bool>> s_awaitingInitializers;

        /// <summary>
        /// This will safely perform the initialization.  If it is already initialized, it will return immediately.  If
        /// it is in the process of initializing, it will wait until the process is finished.
        /// </summary>
        public static async Task SafeEnsureInitialized()
        {
            if (s_awaitingInitializers != null)
            {
                // Add ourselves to the waiting task completion sources.  These will be resolved after the
                // first one completes.
                var tcs = new TaskCompletionSource<bool>();
                s_awaitingInitializers.Add(tcs);
                Log.Debug(Tag, "SafeEnsureInitialized: Adding waiter, waiting count = " + s_awaitingInitializers.Count);
                // Waiters resume only when the first caller succeeds. If it never succeeds, they
                // wait indefinitely.
                await tcs.Task;
                return;
            }

            Log.Debug(Tag, "SafeEnsureInitialized: No current waiters");

            s_awaitingInitializers = new List<TaskCompletionSource<bool>>();

            // ReSharper disable once LoopVariableIsNeverChangedInsideLoop
            while (true)
            {
                try
                {
                    Log.Debug(Tag, "SafeEnsureInitialized: Trying EnsureInitialized()");
                    MvxAndroidSetupSingleton.EnsureSingletonAvailable(Application.Context).EnsureInitialized();
                    // Resetting the list to null before posting lets later calls take the fast
                    // path, where initialisation is already done and returns immediately.
                    if (s_awaitingInitializers != null)
                    {
                        var copy = s_awaitingInitializers;
                        s_awaitingInitializers = null;
                        Log.Debug(Tag, "SafeEnsureInitialized: Success, posting completion result to " + copy.Count + " waiters");

                        // Completion is posted to the application's synchronization context, so
                        // waiter continuations run there rather than inline inside this loop.
                        Application.SynchronizationContext.Post(ignored =>
                        {
                            foreach (var tcs in copy)
                        {
                            tcs.SetResult(true);
                        }
                        }, null);
                    }
                    return;
                }
                catch (MvxException x)
                {
                    // Any MvxException is treated as a concurrent initialise in progress and
                    // retried. Other exception types propagate and leave the list set, which
                    // blocks later callers behind it.
                    Log.Debug(Tag, "Caught MvxException, assuming it is 'Multiple initialize calls made': " + x);
                }

                // Retries are paced one second apart with no limit.
                await Task.Delay(1000);
            }
        }
    }
}
