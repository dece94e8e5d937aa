/*
 * Declares bit flags that describe how a symbol is used implicitly, so usage checks count it as
 * used; each member has its own bit, and members combine with bitwise OR.
 */
using System;

namespace LorlaLia.Measurements.Annotations
{

    /// <summary>
    /// Default is Access | Assign | InstantiatedWithFixedConstructorSignature, which is 1 | 2 | 4 =
    /// 7; it leaves out InstantiatedNoFixedConstructorSignature (8), so Default &amp; 8 gives 0.
    /// </summary>
    [Flags]
    public enum ImplicitUseKindFlags
    {
        /// <summary>Only entity marked with attribute considered used</summary>
        Default = Access | Assign | InstantiatedWithFixedConstructorSignature,

        /// <summary>Indicates implicit access to the target</summary>
        Access = 1,      

        /// <summary>Indicates implicit assignment to the target</summary>
        Assign = 2,                                         

        /// <summary>Indicates implicit instantiation of a type with fixed constructor signature. That means any unused constructor parameters won't be reported as such.</summary>
        InstantiatedWithFixedConstructorSignature = 4,

        /// <summary>Indicates implicit instantiation of a type</summary>
        InstantiatedNoFixedConstructorSignature = 8,
    }
}
