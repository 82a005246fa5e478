// Stand-in: working replacement of the MvvmCross 3 Json plugin and the interfaces of the WebBrowser and UserInteraction plugins (implemented on Android), written from their callers in this repo.
using System.Threading.Tasks;
using Cirrious.CrossCore.Platform;
using Newtonsoft.Json;

namespace Cirrious.MvvmCross.Plugins.Json
{
	/// <summary>
	/// JSON through Newtonsoft.Json with its default settings.
	/// </summary>
	public class MvxJsonConverter : IMvxJsonConverter
	{
		public T DeserializeObject<T>(string inputText)
		{
			return JsonConvert.DeserializeObject<T>(inputText);
		}

		public string SerializeObject(object toSerialise)
		{
			return JsonConvert.SerializeObject(toSerialise);
		}
	}
}

namespace Cirrious.MvvmCross.Plugins.WebBrowser
{
	public interface IMvxWebBrowserTask
	{
		void ShowWebPage(string url);
	}
}

namespace Chance.MvvmCross.Plugins.UserInteraction
{
	public interface IUserInteraction
	{
		/// <summary>
		/// Shows a message with one button; completes when it is dismissed.
		/// </summary>
		Task AlertAsync(string message, string title = "", string okButton = "OK");

		/// <summary>
		/// Asks a yes/no question; true when the OK button is chosen.
		/// </summary>
		Task<bool> ConfirmAsync(string message, string title = "", string okButton = "OK", string cancelButton = "Cancel");
	}
}
