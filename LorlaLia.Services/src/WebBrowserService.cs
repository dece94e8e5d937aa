/*
 * Opens an absolute web address in the shell's default handler; text that fails the absolute check
 * goes to the Uri constructor, which throws on relative input.
 */
using System;
using System.Diagnostics;
using LorlaLia.Services.Interfaces;

namespace LorlaLia.Services
{
    public class WebBrowserService : IWebBrowserService
    {
        public WebBrowserService()
        {
        }

        public void OpenWebBrowserTo(string url)
        {
            Uri uri;
            if (!Uri.TryCreate(url, UriKind.Absolute, out uri))
            {
                uri = new Uri(url);
            }

            using (var p = Process.Start(new ProcessStartInfo(uri.AbsoluteUri)))
            {
            }
        }
    }
}
