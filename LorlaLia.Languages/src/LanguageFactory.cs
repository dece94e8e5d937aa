/*
 * Builds the fixed list of languages the application offers. Each call to GetAvailableLanguages
 * reads every string of every entry from EncodedStringTable by a numeric argument and wraps each
 * group of four in a Language. It then stores the new list in a field and returns it. Nothing is
 * cached: the field is replaced on every call, so each call builds fresh objects in the same
 * order. The constructor does no setup, so the method can be called right after construction.
 */
using System.Collections.Generic;
using Embedded;

namespace LorlaLia.Languages
{
    /// <summary>
    /// If you would like to add a new language, add it as a Language() object to the list below.
    /// </summary>
    public class LanguageFactory : ILanguageFactory
    {
        /// <summary>
        /// Written only by GetAvailableLanguages and overwritten on each call. It stays null until
        /// the first call, and callers receive this same list instance.
        /// </summary>
        List<ILanguage> availableLanguages;

        /// <summary>
        /// Leaves the field null, since all state is created only when the list is requested.
        /// </summary>
        public LanguageFactory()
        {
            // default constructor
        }

        /// <summary>
        /// Returns 27 entries in the order the rows appear below, which is the order callers
        /// enumerate them. The four ReadString arguments of each row go, in order, to Name,
        /// SpeakString, LanguageCodeString and Value.
        /// </summary>
        public IEnumerable<ILanguage> GetAvailableLanguages()
        {
            // Several rows share arguments. The first two rows pass the same arguments for name
            // and speak string and differ only in code and value, as do the two rows starting with
            // 1304 and 1323. One row passes 1724 for both name and speak string, another passes
            // 271 for both name and code, and two rows share 1999 as name.
            this.availableLanguages = new List<ILanguage>()
            {
                new Language(EncodedStringTable.ReadString(1), EncodedStringTable.ReadString(16), EncodedStringTable.ReadString(47), EncodedStringTable.ReadString(94)),
                new Language(EncodedStringTable.ReadString(1), EncodedStringTable.ReadString(16), EncodedStringTable.ReadString(105), EncodedStringTable.ReadString(152)),
                new Language(EncodedStringTable.ReadString(163), EncodedStringTable.ReadString(180), EncodedStringTable.ReadString(217), EncodedStringTable.ReadString(266)),
                new Language(EncodedStringTable.ReadString(271), EncodedStringTable.ReadString(284), EncodedStringTable.ReadString(271), EncodedStringTable.ReadString(319)),
                new Language(EncodedStringTable.ReadString(324), EncodedStringTable.ReadString(343), EncodedStringTable.ReadString(382), EncodedStringTable.ReadString(423)),
                new Language(EncodedStringTable.ReadString(428), EncodedStringTable.ReadString(439), EncodedStringTable.ReadString(464), EncodedStringTable.ReadString(509)),
                new Language(EncodedStringTable.ReadString(514), EncodedStringTable.ReadString(527), EncodedStringTable.ReadString(558), EncodedStringTable.ReadString(591)),
                new Language(EncodedStringTable.ReadString(596), EncodedStringTable.ReadString(613), EncodedStringTable.ReadString(652), EncodedStringTable.ReadString(685)),
                new Language(EncodedStringTable.ReadString(690), EncodedStringTable.ReadString(705), EncodedStringTable.ReadString(732), EncodedStringTable.ReadString(747)),
                new Language(EncodedStringTable.ReadString(758), EncodedStringTable.ReadString(777), EncodedStringTable.ReadString(812), EncodedStringTable.ReadString(843)),
                new Language(EncodedStringTable.ReadString(848), EncodedStringTable.ReadString(859), EncodedStringTable.ReadString(888), EncodedStringTable.ReadString(901)),
                new Language(EncodedStringTable.ReadString(906), EncodedStringTable.ReadString(919), EncodedStringTable.ReadString(960), EncodedStringTable.ReadString(999)),
                new Language(EncodedStringTable.ReadString(1004), EncodedStringTable.ReadString(1021), EncodedStringTable.ReadString(1050), EncodedStringTable.ReadString(1081)),
                new Language(EncodedStringTable.ReadString(1086), EncodedStringTable.ReadString(1091), EncodedStringTable.ReadString(1108), EncodedStringTable.ReadString(1141)),
                new Language(EncodedStringTable.ReadString(1146), EncodedStringTable.ReadString(1167), EncodedStringTable.ReadString(1208), EncodedStringTable.ReadString(1219)),
                new Language(EncodedStringTable.ReadString(1224), EncodedStringTable.ReadString(1237), EncodedStringTable.ReadString(1268), EncodedStringTable.ReadString(1299)),
                new Language(EncodedStringTable.ReadString(1304), EncodedStringTable.ReadString(1323), EncodedStringTable.ReadString(1352), EncodedStringTable.ReadString(1391)),
                new Language(EncodedStringTable.ReadString(1304), EncodedStringTable.ReadString(1323), EncodedStringTable.ReadString(1402), EncodedStringTable.ReadString(1423)),
                new Language(EncodedStringTable.ReadString(1434), EncodedStringTable.ReadString(1445), EncodedStringTable.ReadString(1486), EncodedStringTable.ReadString(1523)),
                new Language(EncodedStringTable.ReadString(1528), EncodedStringTable.ReadString(1543), EncodedStringTable.ReadString(1582), EncodedStringTable.ReadString(1615)),
                new Language(EncodedStringTable.ReadString(1620), EncodedStringTable.ReadString(1643), EncodedStringTable.ReadString(1678), EncodedStringTable.ReadString(1719)),
                new Language(EncodedStringTable.ReadString(1724), EncodedStringTable.ReadString(1724), EncodedStringTable.ReadString(1759), EncodedStringTable.ReadString(1796)),
                new Language(EncodedStringTable.ReadString(1801), EncodedStringTable.ReadString(1810), EncodedStringTable.ReadString(1849), EncodedStringTable.ReadString(1882)),
                new Language(EncodedStringTable.ReadString(1887), EncodedStringTable.ReadString(1910), EncodedStringTable.ReadString(1955), EncodedStringTable.ReadString(1994)),
                new Language(EncodedStringTable.ReadString(1999), EncodedStringTable.ReadString(2004), EncodedStringTable.ReadString(2013), EncodedStringTable.ReadString(2054)),
                new Language(EncodedStringTable.ReadString(2065), EncodedStringTable.ReadString(2070), EncodedStringTable.ReadString(2081), EncodedStringTable.ReadString(2146)),
                new Language(EncodedStringTable.ReadString(1999), EncodedStringTable.ReadString(2157), EncodedStringTable.ReadString(2166), EncodedStringTable.ReadString(2209)),
            };

            // Returns the list just stored in the field, typed as IEnumerable. Each call yields a
            // distinct list object, while lists from earlier calls keep their own entries.
            return this.availableLanguages;
        }
    }
}
