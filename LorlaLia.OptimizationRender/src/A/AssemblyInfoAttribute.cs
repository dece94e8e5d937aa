/*
 * Declares an internal attribute that takes a string and ignores it.
 */
namespace A {
    using System;

    internal class AssemblyInfoAttribute : Attribute {
        public AssemblyInfoAttribute(string str) {
        }
    }
}
