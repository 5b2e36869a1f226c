// Stand-in for the YSTools library (not served by any registry): YSHttpHelper.Get fetches an
// address and returns its body in the given encoding, "" on any failure. The timeout is in
// seconds; the cookie, referer and proxy, which the program leaves empty, are not applied.
using System;
using System.IO;
using System.Net;
using System.Text;

namespace YSTools
{
    public class YSHttpHelper
    {
        public static string Get(string url, Encoding encoding, int timeout, string cookie, CookieContainer cookies,
            string referer, bool allowAutoRedirect, IWebProxy proxy, bool keepAlive)
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Timeout = timeout * 1000;
                request.AllowAutoRedirect = allowAutoRedirect;
                request.KeepAlive = keepAlive;
                using (WebResponse response = request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), encoding))
                {
                    return reader.ReadToEnd();
                }
            }
            catch (Exception)
            {
                return "";
            }
        }
    }
}
