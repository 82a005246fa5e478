/*
 * Declares the mapping of an input value to an interpolated float output.
 */
namespace Lorvinix.Mobile.Android.Views
{
	internal interface IOurInterpolator
	{
		float GetInterpolation(float input);
	}
}
