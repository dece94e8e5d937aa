/*
 * Settable record tying a tag to a material by UID, name and runtime Type.
 */
using System;

namespace LorlaLia.Domain.Materials.Interfaces
{
    public interface IMaterialTagWrapper
    {
        string Tag { get; set; }
        string MaterialUID { get; set; }
        string MaterialName { get; set; }
        Type MaterialType { get; set; }
    }
}
