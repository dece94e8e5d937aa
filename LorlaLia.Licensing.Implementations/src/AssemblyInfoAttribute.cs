/*
 * Attribute with one string constructor argument, which the constructor does not store.
 */
using System;

namespace Licensing
{
    internal class AssemblyInfoAttribute : Attribute
    {
        public AssemblyInfoAttribute(string str)
        {
        }
    }
}
