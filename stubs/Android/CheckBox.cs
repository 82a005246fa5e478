// Stand-in: Mono.Android's Android.Widget.CheckBox (a check box: a compound button that a tap checks or unchecks), written from the app's layouts.
using Android.Content;

namespace Android.Widget
{
	public class CheckBox : CompoundButton
	{
		public CheckBox(Context context)
			: base(context)
		{
		}
	}
}
