/*
 * Declares a language description with four settable text properties and a factory contract that
 * enumerates available languages.
 */
using System.Collections.Generic;

namespace LorlaLia.Languages
{
	public interface ILanguage
	{
		#region Public Properties

		string Name { get; set; }
		string SpeakString { get; set; }
		string LanguageCodeString { get; set; }
		string Value { get; set; }

		#endregion
	}

	public interface ILanguageFactory
	{
		IEnumerable<ILanguage> GetAvailableLanguages();
	}
}
