/*
 * Immutable name and UID pair that identifies a material in the missing-material lists.
 */
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Domain.Materials.Interfaces
{
    public class MaterialLookup
    {
        /// <summary>
        /// Both fields are readonly and set only in the constructor, so a lookup never changes
        /// after creation.
        /// </summary>
        private readonly string _name;
        private readonly string _uid;

        /// <summary>
        /// Stores both values as given, with no checks, so either can be null or empty.
        /// </summary>
        public MaterialLookup(string name,string uid)
        {
            _name = name;
            _uid = uid;
        }

        public string Name
        {
            get { return _name; }
        }

        public string UID
        {
            get { return _uid; }
        }
    }

}
