/*
 * Builds a System.Uri from a string and a UriKind behind an interface.
 */
using System;

namespace LorlaLia.Interfaces.Factories
{
    public interface IUriFactory
    {
        Uri Create(string uriString, UriKind uriKind);
    }
}
