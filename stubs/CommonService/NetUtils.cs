// Stand-in for the maker's shared library CommonService (Utils.Common.NetUtils), which can't be had
// here.
using System;
using System.Collections.Generic;
using System.Net.Http;

namespace CommonService.Utils.Common
{
    public class NetUtils
    {
        private static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };

        /// <summary>
        /// POSTs the fields as UTF-8 form data. True with the body on a success status; false with
        /// the error's text in content otherwise.
        /// </summary>
        public static bool PostTransKeyAndValu(string url, IDictionary<string, string> fields, ref string content)
        {
            try
            {
                using (HttpResponseMessage response = client.PostAsync(url, new FormUrlEncodedContent(fields)).GetAwaiter().GetResult())
                {
                    string body = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                    content = response.IsSuccessStatusCode ? body : (int)response.StatusCode + " " + response.ReasonPhrase + " " + body;
                    return response.IsSuccessStatusCode;
                }
            }
            catch (Exception ex)
            {
                content = ex.Message;
                return false;
            }
        }
    }
}
