/*
 * Declares an attribute whose string-taking constructor stores nothing.
 */
using System;

namespace AntiDebug
{
    internal class AssemblyInfoAttribute : Attribute
    {
        public AssemblyInfoAttribute(string str)
        {
        }
    }
}
