/*
 * Lists the states of media loading and playback, keeping load failures separate from failures
 * during playback.
 */
using System.Diagnostics.Contracts;
using System.Resources;
using BibleScreen.Core.Properties;
using BibleScreen.Core.Util;
using Cirrious.MvvmCross.ViewModels;

namespace BibleScreen.Core.ViewModels
{
    public enum PlaybackState
    {
        NotLoaded,
        Loading,
        LoadingError,
        Playing,
        Paused,
        Stopped,
        PlaybackError
    }
}
