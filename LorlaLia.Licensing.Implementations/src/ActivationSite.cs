/*
 * Exposes the activation site URL, read from ResourceStore by index.
 */
using LorlaLia.Licensing.Interfaces;

namespace Licensing
{
    public sealed class ActivationSite : IActivationSite
    {
        public string Url => ResourceStore.GetString(1);
    }
}
