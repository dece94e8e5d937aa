/*
 * Flag enums describing what a marked entity counts as using implicitly. Kind and target values
 * combine bitwise, so checks should test single bits rather than compare whole values.
 */
using System;

namespace LorlaLia.Annotations
{
    [Flags]
    public enum ImplicitUseKindFlags
    {
        /// <summary>
        /// Default equals 0x1 | 0x2 | 0x4, which is 0x7, because Assign has no explicit value and
        /// takes 0x2 after Access.
        /// </summary>
        Default = Access | Assign | InstantiatedWithFixedConstructorSignature,
        /// <summary>Only entity marked with attribute considered used.</summary>
        Access = 0x1,
        /// <summary>Indicates implicit assignment to a member.</summary>
        Assign,
        /// <summary>
        /// Indicates implicit instantiation of a type with fixed constructor signature.
        /// That means any unused constructor parameters won't be reported as such.
        /// </summary>
        InstantiatedWithFixedConstructorSignature = 0x4,
        /// <summary>Indicates implicit instantiation of a type.</summary>
        InstantiatedNoFixedConstructorSignature = 0x8,
    }

    /// <summary>
    /// Specify what is considered to be used implicitly when marked
    /// with an implicit use attribute.
    /// </summary>
    [Flags]
    public enum ImplicitUseTargetFlags
    {
        /// <summary>
        /// Default is Itself, which is 1, and WithMembers below is 1 | 2, which is 3.
        /// </summary>
        Default = Itself,
        Itself = 1,
        /// <summary>Members of entity marked with attribute are considered used.</summary>
        Members = 2,
        /// <summary> Entity marked with attribute and all its members considered used. </summary>
        WithMembers = Itself | Members,
    }
}
