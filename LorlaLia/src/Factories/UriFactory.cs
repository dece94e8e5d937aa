using System;
using LorlaLia.Interfaces.Factories;

namespace LorlaLia.Factories
{
    public class UriFactory : IUriFactory
    {
        public Uri Create(string uriString, UriKind uriKind)
        {
            return new Uri(uriString, uriKind);
        }
    }
}
