using System;

namespace A
{
    internal class AssemblyInfoAttribute : Attribute
    {
        // ReSharper disable UnusedParameter.Local
        public AssemblyInfoAttribute(string str)
        {
        }
        // ReSharper restore UnusedParameter.Local
    }
}
