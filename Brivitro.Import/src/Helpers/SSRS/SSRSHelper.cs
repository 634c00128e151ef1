/*
 * Turns an absolute URL into the matching /Reports web portal address, keeping only scheme, host
 * and port, with a fixed placeholder when the URL cannot be parsed.
 */
using System;

namespace Brivitro.Import.Helpers.SSRS
{
    public class SSRSHelper
    {
        public static string ExtractWebPortalUrl(string url)
        {
            if (Uri.TryCreate(url, UriKind.Absolute, out Uri uri))
            {
                var port = uri.IsDefaultPort ? String.Empty : ":" + uri.Port;
                return uri.Scheme + "://" + uri.Host + port + "/Reports";
            }
            
            return string.Empty;
        }

        public static string ExtractWebPortalPlaceholder(string url)
        {
            var webPortalUrl = ExtractWebPortalUrl(url);

            return !string.IsNullOrEmpty(webPortalUrl) ? webPortalUrl : "https://yourserver/Reports";
        }
    }
}
