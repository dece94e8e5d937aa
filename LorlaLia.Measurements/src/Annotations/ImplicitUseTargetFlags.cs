/*
 * Declares bit flags that say which symbols a usage mark covers: the marked symbol, its members,
 * or both.
 */
using System;

namespace LorlaLia.Measurements.Annotations
{
    /// <summary>
    /// Itself (1) and Members (2) are separate bits, and WithMembers is 1 | 2 = 3, so it contains
    /// both; Default equals Itself, so it covers only the marked symbol and not its members.
    /// </summary>
    [Flags]
    public enum ImplicitUseTargetFlags
    {
        /// <summary>Entity marked with attribute considered used.</summary>
        Default = Itself,
        /// <summary>Indicates that the marked symbol is used implicitly (e.g. via reflection, in external library), so this symbol will not be marked as unused (as well as by other usage inspections)</summary>
        Itself = 1, 

        /// <summary>Members of entity marked with attribute are considered used.</summary>
        Members = 2,                                       

        /// <summary>Entity marked with attribute considered used; access to it from any other code considered "access", not "assign".</summary>
        WithMembers = Itself | Members                                     
    }
}
