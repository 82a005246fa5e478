/*
 * Fetches one update channel by filling the channel name into a URI pattern and returning the
 * response's OK value; Run treats a null result as no channel.
 */
using System;
using System.Threading.Tasks;
using Libronix.Utility;
using Libronix.Utility.Json.Web;

namespace Lorvinix.Mobile.Update
{
	public sealed class UpdateServiceClient
	{
		readonly string m_channelUriPattern;

		public UpdateServiceClient(string channelUriPattern)
		{
			m_channelUriPattern = channelUriPattern;
		}

		public async Task<ChannelDto> GetChannel(string channelName)
		{
			var uri = UriUtility.FromPattern(m_channelUriPattern, new { channel = channelName });

			var request = new AutoWebServiceRequest<GetChannelResponse>(uri);

			var response = await request.GetResponseAsync().ConfigureAwait(false);

			return response.OK;
		}
	}
}
