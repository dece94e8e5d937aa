/*
 * Reads general application settings from an XML container into an ISettingsMiscWrapper. These are
 * the first-run flag, last run date, version strings, printing choices, data location, default
 * input item type and the recently opened files list. Each value comes from
 * IContainerElementParser with its own default. Version fields default to the running IVersion's
 * text, and the data location defaults to the environment's application data path.
 */
using System;
using System.Xml.Linq;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Interfaces;
using LorlaLia.Settings.Interfaces.Entity;

namespace LorlaLia.Settings.Xml
{
	public class ElementSettingsMiscRepositoryLoader : IElementSettingsMiscRepositoryLoader
	{
		private readonly ISettingsMiscWrapper settingsMiscWrapper;
		private readonly ILorlaLiaEnvironment lorlaLiaEnvironment;
		private readonly IContainerElementParser containerElementParser;
		private readonly IVersion iVersion;

		/// <summary>
		/// 	Initializes a new instance of the <see cref="ElementSettingsMiscRepositoryLoader" /> class.
		/// </summary>
		public ElementSettingsMiscRepositoryLoader( ISettingsMiscWrapper settingsMiscWrapper, ILorlaLiaEnvironment lorlaLiaEnvironment, IContainerElementParser containerElementParser, IVersion version )
		{
			this.settingsMiscWrapper = settingsMiscWrapper;
			this.containerElementParser = containerElementParser;
			this.lorlaLiaEnvironment = lorlaLiaEnvironment;
			this.iVersion = version;
		}

		/// <summary>
		/// 	Loads the specified XML item.
		/// </summary>
		/// <param name = "xmlItem">The XML item.</param>
		public void Load( XContainer xmlItem )
		{
			if( xmlItem == null ) { throw new ArgumentNullException( "xmlItem" ); }
			settingsMiscWrapper.FirstTimeRun = containerElementParser.GetValue( xmlItem, "FirstTimeRun", true );
			// DateTime.Today carries no time of day, so a default last-run date is midnight of the
			// current local day.
			settingsMiscWrapper.LastRunDate = containerElementParser.GetValue( xmlItem, "LastRunDate", System.DateTime.Today );
			// The element read here is VersionSettingsSaved, which differs from the property name,
			// so searching for the property name will not find this XML key.
			settingsMiscWrapper.VersionOfLorlaLiaWhenSettingsWereSetLast = containerElementParser.GetValue( xmlItem, "VersionSettingsSaved", iVersion.ToString() );

			settingsMiscWrapper.DataSettingsServer = containerElementParser.GetValue( xmlItem, "DataSettingsServer", false );
			settingsMiscWrapper.LastPrintedReport = containerElementParser.GetValue( xmlItem, "LastPrintedReport", "" );
			settingsMiscWrapper.LastPrintedLabel = containerElementParser.GetValue( xmlItem, "LastPrintedLabel", "" );

			settingsMiscWrapper.DataLocation = containerElementParser.GetValue( xmlItem, "DataLocation", lorlaLiaEnvironment.ApplicationDataPath );
			settingsMiscWrapper.UpdateLastCheckedVersion = containerElementParser.GetValue( xmlItem, "UpdateLastCheckedVersion", iVersion.ToString() );

			string defaultItemType = containerElementParser.GetValue( xmlItem, "DefaultAddInputItemType", "" );
			settingsMiscWrapper.DefaultAddInputItemType = defaultItemType;
			string dependencyFiles = containerElementParser.GetValue( xmlItem, "RecentlyOpenedFilesArray", "" );
			// The recent files are stored as one '|'-separated string, and empty pieces are
			// dropped. So "a|b||c|" gives three entries, and a missing element gives an empty
			// array.
			var recentFilesArray = dependencyFiles.Split( new[] { '|' }, StringSplitOptions.RemoveEmptyEntries );
			settingsMiscWrapper.LoadRecentFilesFromArray( recentFilesArray );
		}
	}
}
