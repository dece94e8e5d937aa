using System;
using System.Threading;
using System.Xml.Linq;

using LorlaLia.Settings.Interfaces;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Languages.Properties;
namespace LorlaLia.Settings.Xml
{
	/// <summary>
	/// Restores language, theme, unit and currency settings, then passes the currency settings on
	/// to the localization settings.
	/// </summary>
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
			// falls back to sixteenth inch instead.
			settingsLocalization.MeasurementType = ParseMeasurementTypes( containerElementParser.GetValue( xmlItem, "MeasurementType", "MetricMillimeter" ) );

			// With no saved symbol, the default is taken from the culture of the calling thread,
			// so it depends on the thread running the load.
			settingsCurrency.CurrencySymbol = containerElementParser.GetValue( xmlItem, "CurrencySymbol", Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencySymbol );
			settingsCurrency.UseWindowsCurrencySettings = containerElementParser.GetValue( xmlItem, "UseWindowsCurrencySettings", true );
			settingsCurrency.CurrencySymbolPosition = containerElementParser.GetValue( xmlItem, "CurrencySymbolPosition", 2 );

			// This must follow the three currency assignments above so the localization settings
			// receive the restored values rather than stale ones.
			settingsLocalization.ChangeCurrency( settingsCurrency );

			CalculateCurrentMeasurement();
		}

		/// <summary>
		/// Maps the loaded unit to its localized display name; any unit without a case shows its
		/// enum name instead.
		/// </summary>
		private void CalculateCurrentMeasurement()
		{
			string localizedMeasurement;
			switch( settingsLocalization.MeasurementType )
			{
				case MeasurementTypes.EnglishFractionalInch:
					localizedMeasurement = Resources.ImperialFractional;
					break;
				case MeasurementTypes.EnglishFractionalFoot:
					{
						localizedMeasurement = Resources.ImperialFractionalFeet;
						break;
					}
				case MeasurementTypes.EnglishFractionalHalfInch:
					{
						localizedMeasurement = Resources.ImperialFractionalHalfInch;
						break;
					}
				case MeasurementTypes.EnglishThousedth:
					localizedMeasurement = Resources.ImperialThousandInch;
					break;
				case MeasurementTypes.EnglishSixteenthInch:
					localizedMeasurement = Resources.ImperialSixteen;
					break;
				case MeasurementTypes.MetricCentimeter:
					localizedMeasurement = Resources.MetricCentimeters;
					break;
				case MeasurementTypes.MetricMillimeter:
					localizedMeasurement = Resources.MetricMillimeters;
					break;
				default:
					localizedMeasurement = settingsLocalization.MeasurementType.ToString();
					break;
			}
		}

		static MeasurementTypes ParseMeasurementTypes( string measurement )
		{
			MeasurementTypes measurementTypes;
			// Parsing ignores case, so "metricmillimeter" is accepted as well as
			// "MetricMillimeter".
			if( !Enum.TryParse( measurement, true, out measurementTypes ) )
			{
				measurementTypes = MeasurementTypes.EnglishSixteenthInch;
			}
			return measurementTypes;
		}
	}
}
