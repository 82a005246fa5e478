/*
 * Response for a channel request; OK carries the channel, with Forbidden and NotFound as separate
 * flags.
 */
using Libronix.Utility.Json.Web;

namespace Lorvinix.Mobile.Update
{
	public sealed class GetChannelResponse : AutoWebServiceResponse
	{
		public ChannelDto OK { get; set; }

		public bool Forbidden { get; set; }

		public bool NotFound { get; set; }
	}
}
