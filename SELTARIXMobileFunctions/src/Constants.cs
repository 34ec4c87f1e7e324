/*
 * Builds the connection-check address: GetServerUrl adds a trailing slash only when one is
 * missing, and checkWebServerConnectionUrl appends the page name and wraps the result in a Uri.
 */
using System;

namespace SELTARIX.Mobile
{
    public class Constants
    {
        public static Uri checkWebServerConnectionUrl(string server)
        {
            string server_url = GetServerUrl(server);
            string full_url = server_url + "conn_pda.aspx";
            return new Uri(full_url);
        }

        public static string GetServerUrl(string url)
        {
            // An empty url throws here, since the start index becomes -1.
            string str_last_char = url.Substring(url.Length - 1, 1);
            string str_last_char_desire = "";
            if (str_last_char != "/")
            {
                str_last_char_desire = "/";
            }
            return url + str_last_char_desire;
        }
    }
}
