/*
 * Nests a child view model's saved state inside a parent bundle. Save serializes the child's
 * dictionary to one string under the key and overwrites any earlier value; Reload parses it back
 * into a new bundle. Reload returns null when the key yields no string.
 */
using Cirrious.MvvmCross.ViewModels;
using Cirrious.MvvmCross.Parse.StringDictionary;
using System;
using System.Collections.Generic;
using Libronix.Utility;

namespace Lorvinix.Mobile.ViewModels
{
    public static class MvxViewModelStateUtility
    {
        public static IMvxBundle ReloadChildStateFromBundle(IMvxBundle state, string key)
        {
            String json = state.Data.GetValueOrDefault(key);

            if (json != null)
            {
                IDictionary<string, string> childState = new MvxStringDictionaryParser().Parse(json);

                return new MvxBundle(childState);
            }

            return null;
        }

        public static void SaveChildStateToBundle(IMvxViewModel viewModel, IMvxBundle bundle, string key)
        {
            IMvxBundle childState = viewModel.SaveStateBundle();

            String json = new MvxStringDictionaryWriter().Write(childState.Data);

            bundle.Data[key] = json;
        }
    }
}
