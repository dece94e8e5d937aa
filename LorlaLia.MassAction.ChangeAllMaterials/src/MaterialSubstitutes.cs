using System.Collections.Generic;
using LorlaLia.Interfaces;

namespace LorlaLia.MassAction.ChangeAllMaterials
{
    /// <summary>
    /// Remembers, for the running program, which material UID was last chosen in place of a
    /// material name, so the next replacement dialog can offer it again.
    /// </summary>
    public class MaterialSubstitutes : IMaterialSubstitutes
    {
        private readonly Dictionary<string, string> _materials = new Dictionary<string, string>();

        public void Load(ref Dictionary<string, string> materials)
        {
            materials = new Dictionary<string, string>(_materials);
        }

        public void Save(Dictionary<string, string> materials)
        {
            foreach (var material in materials)
            {
                _materials[material.Key] = material.Value;
            }
        }
    }
}
