/*
 * Holds four strings for one selectable language. The constructor sets all four, every property
 * stays settable afterwards, and nothing checks for null or empty values.
 */
namespace LorlaLia.Languages
{
    /// <summary>
    /// The Language class contains all the necessary informations about a specific Language.
    /// </summary>
    public class Language : ILanguage
    {
        /// <summary>
        /// Arguments are taken as name, speak string, code, value, so callers must pass them in
        /// exactly this order.
        /// </summary>
        public Language(string name, string iSpeakString, string languageCodeString, string value)
        {
            this.Name = name;
            this.SpeakString = iSpeakString;
            this.Value = value;
            this.LanguageCodeString = languageCodeString;
        }

        /// <summary>
        /// Gets or sets the name of the Language.
        /// </summary>
        public string Name { get; set; }

        public string SpeakString { get; set; }

        /// <summary>
        /// Gets or sets the language code.
        /// </summary>
        public string LanguageCodeString { get; set; }

        public string Value { get; set; }
    }
}
