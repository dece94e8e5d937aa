/*
 * Trims a name and lower-cases it with current-culture rules; null input throws.
 */
namespace LorlaLia.InputItems
{
    public class NameNormalizer
    {
        public string Normalize(string name)
        {
            return name.Trim().ToLower();
        }
    }
}
