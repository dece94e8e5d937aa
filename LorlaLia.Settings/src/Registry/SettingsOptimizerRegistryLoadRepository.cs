/*
 * Fills an ISettingsOptimizer from values stored under the environment's ApplicationRegistryPath:
 * saw blade width, sheet trims, optimisation mode and stages, grouping switches, piece symbol
 * options for screen and print, and default grooving and hole sizes. Each value is read with a
 * fallback that is used when no value is stored, converted to the property's type and assigned
 * directly. The optimisation level takes an extra parse step through ConversionOptimizationLevels,
 * so an unrecognised stored value falls back to the class default instead of failing the load.
 */
using System;
using System.Reflection;
using LorlaLia.Core.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Settings.Entity;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Services;

namespace LorlaLia.Settings.Registry
{
	public class SettingsOptimizerRegistryLoadRepository : ISettingsOptimizerWrapperLoadRepository
	{
		private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;
		private readonly ILorlaLiaAnalytics _lorlaLiaAnalytics;

		public SettingsOptimizerRegistryLoadRepository(ILorlaLiaEnvironment lorlaLiaEnvironment,
														ILorlaLiaAnalytics lorlaLiaAnalytics)
		{
			_lorlaLiaAnalytics = lorlaLiaAnalytics;
			_lorlaLiaEnvironment = lorlaLiaEnvironment;
		}

		public void LoadFromRegistry(ISettingsOptimizer settingsOptimizer)
		{
			// The null check sits before the try, so a null argument surfaces as
			// ArgumentNullException rather than being reported to analytics and rewrapped as
			// SettingsLoadException.
			if(settingsOptimizer == null)
			{
				throw new ArgumentNullException("settingsOptimizer");
			}

		    try
		    {
                // The location is read once, and every value below comes from this same object.
                var registryKey = _lorlaLiaEnvironment.ApplicationRegistryPath;

                // Each second argument is the fallback for a missing value. The blade width
                // converts to double and the trims to whole numbers. Assignments run in order, so
                // if a conversion throws partway, earlier properties already hold loaded values
                // while later ones keep whatever they had before.
                settingsOptimizer.BladeWidth = registryKey.GetValue("BladeWidth", 0).ToDouble();
                settingsOptimizer.SheetTrimTop = registryKey.GetValue("SheetTrimTop", 0).ToInt64();
                settingsOptimizer.SheetTrimLeft = registryKey.GetValue("SheetTrimLeft", 0).ToInt64();
                settingsOptimizer.SheetTrimBottom = registryKey.GetValue("SheetTrimBottom", 0).ToInt64();
                settingsOptimizer.ExcludeTrimFromCuttingPrice = registryKey.GetValue("ExcludeTrimFromCuttingPrice", false).ToBoolean();
                settingsOptimizer.SheetTrimRight = registryKey.GetValue("SheetTrimRight", 0).ToInt64();
                settingsOptimizer.OptimizationRandomSeed = registryKey.GetValue("OptimizationRandomSeed", false).ToBoolean();
                settingsOptimizer.OptimizationType = registryKey.GetValue("OptimizationType", 0).ToInt32();
                settingsOptimizer.GroupByEdging = registryKey.GetValue("GroupByEdging", false).ToBoolean();
                // With no stored values, grouping by size, holes and grooving is on, grouping by
                // edging and labelling is off, and the stage count is 2.
                settingsOptimizer.GroupBySize = registryKey.GetValue("GroupBySize", true).ToBoolean();
                settingsOptimizer.GroupByLabeling = registryKey.GetValue("GroupByLabeling", false).ToBoolean();
                settingsOptimizer.GroupByHoles = registryKey.GetValue("GroupByHoles", true).ToBoolean();
                settingsOptimizer.GroupByGrooving = registryKey.GetValue("GroupByGrooving", true).ToBoolean();
                settingsOptimizer.OptimizationNoStages = registryKey.GetValue("OptimizationNoStages", 2).ToInt32();
                settingsOptimizer.WastagePlacementType = registryKey.GetValue("WastagePlacementType", 0).ToInt32();
                settingsOptimizer.DrawingPrintPieceSymbolOption = (DrawingPieceSymbolOption)registryKey.GetValue("DrawingPrintPieceSymbolOption", 0).ToInt32();
                settingsOptimizer.DrawingScreenPieceSymbolOption = (DrawingPieceSymbolOption)registryKey.GetValue("DrawingScreenPieceSymbolOption", 0).ToInt32();
                // The fallback is the default enum cast to int. Either that fallback or the stored
                // value is turned into text and parsed by ConversionOptimizationLevels.
                settingsOptimizer.OptimizationLevel = ConversionOptimizationLevels(registryKey.GetValue("OptimizationLevel", (int)SettingsOptimizer.DefaultOptimizationLevels).ToString());
                // The grooving and hole defaults are kept as text rather than numbers, which is
                // why their fallbacks are string literals.
                settingsOptimizer.DefaultGroovingDepth = LorlaLiaConversion.ToString(registryKey.GetValue("DefaultGroovingDepth", "20"));
                settingsOptimizer.DefaultGroovingWidth = LorlaLiaConversion.ToString(registryKey.GetValue("DefaultGroovingWidth", "20"));
                settingsOptimizer.DefaultGroovingOffset = LorlaLiaConversion.ToString(registryKey.GetValue("DefaultGroovingOffset", "0.5"));
                settingsOptimizer.DefaultHoleDepth = LorlaLiaConversion.ToString(registryKey.GetValue("DefaultHoleDepth", "20"));
                settingsOptimizer.DefaultHoleDiameter = LorlaLiaConversion.ToString(registryKey.GetValue("DefaultHoleDiameter", "5"));
		    }

            catch (Exception ex)
            {
                // The analytics report is tagged with class and method, for example
                // SettingsOptimizerRegistryLoadRepository.LoadFromRegistry. The replacement
                // SettingsLoadException carries only the original message text.
                _lorlaLiaAnalytics.TrackException(ex, GetType().Name + @"." + MethodBase.GetCurrentMethod().Name);
                throw new SettingsLoadException(@"" + ex.Message);
            }
        }

		/// <summary>
		/// This method converts a string into the relevant OptimizationLevel - use it once in LoadFromRegistry
		/// in order to apply the settings where needed
		/// </summary>
		private static OptimizationLevels ConversionOptimizationLevels(string optimizationLevelAsString)
		{
			OptimizationLevels result;
			// Case is ignored, so any casing of a member name parses. Numeric text also parses,
			// even a number that no member declares. Anything else, such as "abc" or an empty
			// string, leaves result at the class default.
			if(!Enum.TryParse(optimizationLevelAsString, true, out result))
			{
				result = SettingsOptimizer.DefaultOptimizationLevels;
			}
			return result;
		}
	}
}
