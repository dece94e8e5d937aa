using System;

// ReSharper disable CheckNamespace
namespace Annotations
// ReSharper restore CheckNamespace
{
    /// <summary>
    /// The string argument is accepted and ignored; the attribute stores nothing.
    /// </summary>
    class AssemblyInfoAttribute : Attribute
    {
        public AssemblyInfoAttribute(string str)
        {
            
        }
    }
}
