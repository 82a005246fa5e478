/*
 * Declares a factory contract that supplies HttpClient instances to core code.
 */
using System.Net.Http;

namespace BibleScreen.Core.Services
{
    public interface IHttpClientService
    {
        HttpClient CreateHttpClient();
    }
}
