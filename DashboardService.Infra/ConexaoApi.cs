/*
 * Builds a new HttpClient on every call, rooted at Constants.UrlApi, accepting JSON and allowing
 * ten minutes per request; the caller owns and disposes it.
 */
using System;
using System.Net.Http.Headers;
using System.Net.Http;

namespace DashboardService.Infra
{
    public class ConexaoApi
    {

        public static HttpClient GetHttpClient()
        {
            return new HttpClient
            {
                BaseAddress = new Uri(Constants.UrlApi),
                Timeout = TimeSpan.FromMinutes(10),
                DefaultRequestHeaders = { Accept = { new MediaTypeWithQualityHeaderValue("application/json") } }
            };
        }
    }
}
