/*
 * Loads language, theme, dimension order, measurement unit and currency settings from an XML
 * container into two shared settings objects. Each value passes through IContainerElementParser
 * with a default for its element. The measurement name is then turned into a MeasurementTypes
 * value by a case-insensitive parse. The three currency values are handed to the localization
 * settings through ChangeCurrency once all of them are read, and Load ends by mapping the chosen
 * measurement type to its localized resource text.
 */
using System;
using System.Threading;
using System.Xml.Linq;

using LorlaLia.Settings.Interfaces;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Languages.Properties;
namespace LorlaLia.Settings.Xml
{
	public class ElementSettingsLocalizationRepositoryLoader : IElementSettingsLocalizationRepositoryLoader
	{

		private readonly ISettingsLocalization settingsLocalization;
		private readonly IContainerElementParser containerElementParser;
		private readonly ISettingsCurrency settingsCurrency;

		public ElementSettingsLocalizationRepositoryLoader( ISettingsLocalization settingsLocalization, IContainerElementParser containerElementParser, ISettingsCurrency settingsCurrency )
		{
			this.containerElementParser = containerElementParser;
			this.settingsLocalization = settingsLocalization;
			this.settingsCurrency = settingsCurrency;
		}

		public void Load( XContainer xmlItem )
		{
			if( xmlItem == null ) { throw new ArgumentNullException( "xmlItem" ); }

			settingsLocalization.Language = containerElementParser.GetValue( xmlItem, "Language", "en" );
			settingsLocalization.Theme = containerElementParser.GetValue( xmlItem, "Theme", Languages.Properties.Resources.NotSet );
			settingsLocalization.DimensionsDisplayLengthFirst = containerElementParser.GetValue( xmlItem, "DimensionsDisplayLengthFirst", true );
			// A missing element falls back to millimetres, but a stored value that does not parse
			// falls back to generic units instead.
			settingsLocalization.MeasurementType = ParseMeasurementTypes( containerElementParser.GetValue( xmlItem, "MeasurementType", "Millimeters" ) );

			// The default follows the current thread's culture, so when the element is absent the
			// symbol depends on the machine's regional settings at load time.
			settingsCurrency.CurrencySymbol = containerElementParser.GetValue( xmlItem, "CurrencySymbol", Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencySymbol );
			settingsCurrency.UseWindowsCurrencySettings = containerElementParser.GetValue( xmlItem, "UseWindowsCurrencySettings", true );
			settingsCurrency.CurrencySymbolPosition = containerElementParser.GetValue( xmlItem, "CurrencySymbolPosition", 2 );

			// This runs only after the symbol, the Windows-settings flag and the position are all
			// set, so the localization settings receive the loaded values rather than earlier
			// ones.
			settingsLocalization.ChangeCurrency( settingsCurrency );

			CalculateCurrentMeasurement();
		}

		/// <summary>
		/// Each named unit maps to its localized resource string, and any other value falls through
		/// to the default branch.
		/// </summary>
		private void CalculateCurrentMeasurement()
		{
			string localizedMeasurement;
			switch( settingsLocalization.MeasurementType )
			{
				case MeasurementTypes.InchesBase32:
					localizedMeasurement = Resources.InchesSlashFeetPrecision;
					break;
				case MeasurementTypes.FeetBase32:
					{
						localizedMeasurement = Resources.FeetPrecision;
						break;
					}
				case MeasurementTypes.FeetDecimal:
					{
						localizedMeasurement = Resources.FeetDecimalPrecision;
						break;
					}
				case MeasurementTypes.InchesDecimal:
					localizedMeasurement = Resources.InchesFeetDecimalPrecision;
					break;
				case MeasurementTypes.Generic:
					localizedMeasurement = Resources.Generic;
					break;
				case MeasurementTypes.Centimeters:
					localizedMeasurement = Resources.Centimeters;
					break;
				case MeasurementTypes.Millimeters:
					localizedMeasurement = Resources.Millimeters;
					break;
				// Reached when MeasurementType holds a number with no named member, which
				// Enum.TryParse accepts from numeric text. For example, a stored "42" that matches
				// no member parses as 42 and yields "42" here.
				default:
					localizedMeasurement = settingsLocalization.MeasurementType.ToString();
					break;
			}
		}

		static MeasurementTypes ParseMeasurementTypes( string measurement )
		{
			MeasurementTypes measurementTypes;
			// Parsing ignores case, so "millimeters" is accepted as well as
			// "Millimeters".
			if( !Enum.TryParse( measurement, true, out measurementTypes ) )
			{
				measurementTypes = MeasurementTypes.Generic;
			}
			return measurementTypes;
		}
	}
}
