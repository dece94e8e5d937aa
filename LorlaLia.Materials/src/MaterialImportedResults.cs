/*
 * Immutable holder of the three counts from one import: items added, items that replaced a
 * same-named entry, and existing entries left untouched. Values are stored as given, with no
 * checks.
 */
namespace LorlaLia.Materials
{
    public class MaterialImportedResults
    {
        private readonly int added;
        private readonly int updated;
        private readonly int unaffected;

        public MaterialImportedResults(int added, int updated, int unaffected)
        {
            this.added = added;
            this.updated = updated;
            this.unaffected = unaffected;
        }

        public int Updated
        {
            get { return updated; }
        }

        public int Added
        {
            get { return added; }
        }

        public int Unaffected
        {
            get { return unaffected; }
        }
    }
}
