/*
 * Reports whether text contains an http, https or ftp address with a dotted host, matching
 * anywhere in the text.
 */
using System.Text.RegularExpressions;

namespace LorlaLia.Infrastructure
{
    public static class UrlValidator
    {
        public static bool IsValidUrl(string url)
        {
            return Regex.IsMatch(url, @"(http|ftp|https)://([\w_-]+(?:(?:\.[\w_-]+)+))([\w.,@?^=%&:/~+#-]*[\w@?^=%&/~+#-])?");
        }
    }
}
