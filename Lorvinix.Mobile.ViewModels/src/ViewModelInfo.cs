using System;
using System.Collections.ObjectModel;
using Cirrious.MvvmCross.Platform;
using Cirrious.MvvmCross.ViewModels;
using Libronix.Utility;

namespace Lorvinix.Mobile.ViewModels
{
    /// <summary>
    /// Container for the various details required to specify a <see cref="IMvxViewModel"/> type to use for a particular item.
    /// </summary>
    public sealed class ViewModelInfo
    {
        /// <summary>
        /// Constructs <see cref="ViewModelInfo"/> objects from constituent properties.
        /// </summary>
        /// <param name="viewModelType">The viewmodel <see cref="Type"/></param>
        /// <param name="title">Title of the item</param>
        /// <param name="willPush">True if, on iOS, the viewmodel will be pushed (rather than slid).</param>
        /// <param name="imageUrl">The <see cref="Uri"/> to an image.</param>
        /// <param name="parameters">Arguments to construct the <see cref="IMvxViewModel"/></param>
        private ViewModelInfo(Type viewModelType, string title, bool willPush, Uri imageUrl, ReadOnlyDictionary<string, string> parameters)
        {
            ViewModelType = viewModelType;
            Title = title;
            WillPush = willPush;
            ImageUrl = imageUrl;
            Parameters = parameters;
        }

        /// <summary>
        /// Overload for callers that already hold a read-only string dictionary, so no conversion
        /// step is needed; the item has no icon.
        /// </summary>
        public static ViewModelInfo Create<TViewModel>(string title, bool willPush, ReadOnlyDictionary<string, string> parameters)
            where TViewModel : IMvxViewModel
        {
            return new ViewModelInfo(typeof(TViewModel), title, willPush, null, parameters);
        }

        /// <summary>
        /// Same as the overload above but also carries an icon image.
        /// </summary>
        public static ViewModelInfo Create<TViewModel>(string title, bool willPush, Uri imageUrl, ReadOnlyDictionary<string, string> parameters)
            where TViewModel : IMvxViewModel
        {
            return new ViewModelInfo(typeof(TViewModel), title, willPush, imageUrl, parameters);
        }

        /// <summary>
        /// Takes any object and turns its public properties into a string dictionary via the
        /// MvvmCross helper; a null parameters object gives null Parameters.
        /// </summary>
        public static ViewModelInfo Create<TViewModel>(string title, bool willPush = false, Uri imageUrl = null, object parameters = null)
            where TViewModel : IMvxViewModel
        {
            var parameterDictionary = MvxSimplePropertyDictionaryExtensionMethods.ToSimplePropertyDictionary(parameters);
            // When the helper returns null, null is passed on rather than an empty dictionary, so
            // consumers of Parameters must allow null.
            return new ViewModelInfo(typeof(TViewModel), title, willPush, imageUrl, 
                parameterDictionary == null ? null : parameterDictionary.AsReadOnly());
        }

        /// <summary>
        /// Gets the type of the view model.
        /// </summary>
        public Type ViewModelType { get; private set; }

        /// <summary>
        /// Gets the title.
        /// </summary>
        public string Title { get; private set; }

        /// <summary>
        /// Gets the icon image <see cref="Uri"/>.
        /// </summary>
        public Uri ImageUrl { get; private set; }

        /// <summary>
        /// True if, on iOS, the view model is pushed rather than slid.
        /// </summary>
        public bool WillPush { get; private set; }

        /// <summary>
        /// Arguments used to construct the view model; may be null.
        /// </summary>
        public ReadOnlyDictionary<string, string> Parameters { get; private set;}
    }
}
