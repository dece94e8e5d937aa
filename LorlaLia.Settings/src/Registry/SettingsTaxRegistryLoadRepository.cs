/*
 * Loads two tax rates with their names, the tax number, and the apply and compounding switches
 * into an ISettingsTax. Rates default to 0, the switches default to off, and the text fields
 * default to Resources placeholders.
 */
using System;
using System.Reflection;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Languages.Properties;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Services;

namespace LorlaLia.Settings.Registry

{
	public class SettingsTaxRegistryLoadRepository : ISettingsTaxWrapperLoadRepository
	{
		private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;
        private readonly ILorlaLiaAnalytics _lorlaLiaAnalytics;

		public SettingsTaxRegistryLoadRepository(ILorlaLiaEnvironment lorlaLiaEnvironment,
		                                         ILorlaLiaAnalytics lorlaLiaAnalytics)
		{
			_lorlaLiaAnalytics = lorlaLiaAnalytics;
			_lorlaLiaEnvironment = lorlaLiaEnvironment;
		}

		public void LoadFromRegistry(ISettingsTax settingsTax)
		{
			if(settingsTax == null)
			{
				throw new ArgumentNullException("settingsTax");
			}

            try
            {
                var registryKey = _lorlaLiaEnvironment.ApplicationRegistryPath;

                // The first tax is stored under TaxPercentage and TaxName, without a 1, and the
                // second apply flag under Tax2ChargeApply. Existing saved values are found by
                // these key names, not by the property names, so renaming a key would lose those
                // values.
                settingsTax.Tax1Percentage = registryKey.GetValue("TaxPercentage", 0).ToDecimal();
                // The ?? supplies the placeholder again when the conversion yields null, so the
                // property gets either the stored text or the Resources placeholder.
                settingsTax.TaxNumber = LorlaLiaConversion.ToString(registryKey.GetValue("TaxNumber", Resources.YourTaxNumber)) ?? Resources.YourTaxNumber;
                settingsTax.Tax1Name = LorlaLiaConversion.ToString(registryKey.GetValue("TaxName", Resources.YourTaxName)) ?? Resources.YourTaxName;
                settingsTax.TaxChargeApply = registryKey.GetValue("TaxChargeApply", false).ToBoolean();
                settingsTax.Tax2Percentage = registryKey.GetValue("Tax2Percentage", 0).ToDecimal();
                settingsTax.Tax2Name = LorlaLiaConversion.ToString(registryKey.GetValue("Tax2Name", Resources.YourTaxName)) ?? Resources.YourTaxName;
                settingsTax.TaxSecondChargeApply = registryKey.GetValue("Tax2ChargeApply", false).ToBoolean();
                settingsTax.Tax2CompoundTax1 = registryKey.GetValue("Tax2CompoundTax1", false).ToBoolean();
            }
		    
            catch (Exception ex)
            {
                _lorlaLiaAnalytics.TrackException(ex, GetType().Name + @"." + MethodBase.GetCurrentMethod().Name);
                throw new SettingsLoadException(@"" + ex.Message);
            }
        }
	}
}
