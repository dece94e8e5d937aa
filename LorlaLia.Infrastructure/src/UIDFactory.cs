/*
 * Returns a fresh random GUID as hyphenated text on each call.
 */
using System;
using LorlaLia.Infrastructure.Interfaces;

namespace LorlaLia.Infrastructure
{
    public class UIDFactory : IUIDFactory
    {
        public string Create()
        {
            return Guid.NewGuid().ToString();
        }
    }
}
