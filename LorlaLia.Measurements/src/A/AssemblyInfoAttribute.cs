/*
 * Attribute taking one string argument, which its constructor ignores and stores nowhere.
 */
using System;

namespace A
{
    class AssemblyInfoAttribute : Attribute
    {
        public AssemblyInfoAttribute (string str) {}
    }
}
