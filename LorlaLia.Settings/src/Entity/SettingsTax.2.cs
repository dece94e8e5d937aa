namespace LorlaLia.Settings.Entity
{
    #region using

    using LorlaLia.Settings.Interfaces;

    #endregion

    /// <summary>
    ///     The SettingsTax class implements the ISettingsTax interface.
    ///     It is using by SettingsIO when its loading and saving the settings.
    ///     It is also using by the ProjectHost in LorlaLiaDotNet for storing the settings
    ///     in a project file.
    /// </summary>
    /// <remarks>
    ///     SettingsIO -- reads/writes --> SettingsHost
    /// </remarks>
    public class SettingsTax : ISettingsTax
    {
        #region Properties

        /// <summary>
        ///     Gets or sets the tax id number.
        /// </summary>
        /// <remarks>
        ///     No description is present for
        ///     the ISettingsTax interface.
        /// </remarks>
        public string TaxNumber { get; set; }

        /// <summary>
        ///     Gets or sets the first tax rate as a percentage.
        /// </summary>
        /// <remarks>
        ///     No description is present for
        ///     the ISettingsTax interface.
        /// </remarks>
        public decimal Tax1Percentage { get; set; }

        /// <summary>
        ///     Gets or sets the second tax rate as percentage.
        /// </summary>
        /// <remarks>
        ///     No description is present for
        ///     the ISettingsTax interface.
        /// </remarks>
        public decimal Tax2Percentage { get; set; }

        /// <summary>
        ///     Gets or sets the tax no.1 name.
        /// </summary>
        /// <remarks>
        ///     No description
        ///     is present for the ISettingsTax interface.
        /// </remarks>
        public string Tax1Name { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether [tax apply].
        /// </summary>
        /// <remarks>
        ///     No description is present
        ///     for the ISettingsTax interface.
        /// </remarks>
        public bool TaxChargeApply { get; set; }

        /// <summary>
        ///     Gets or sets the tax no.2 name.
        /// </summary>
        /// <remarks>
        ///     No description is present for
        ///     the ISettingsTax interface.
        /// </remarks>
        public string Tax2Name { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether [tax2 apply].
        /// </summary>
        /// <remarks>
        ///     No description is present for
        ///     the ISettingsTax interface.
        /// </remarks>
        public bool TaxSecondChargeApply { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether [tax 2 compound tax 1].
        /// </summary>
        /// <remarks>
        ///     No description is present for
        ///     the ISettingsTax interface.
        /// </remarks>
        public bool Tax2CompoundTax1 { get; set; }

        /// <summary>
        ///     Gets a value indicating whether TaxChargeApply
        ///     or TaxSecondChargeApply is set.
        /// </summary>
        /// <returns>
        ///     True if one or both check boxes
        ///     are checked-True, otherwise false.
        /// </returns>
        /// <remarks>
        ///     This is a read-only property and
        ///     has no corresponding xml property.
        /// </remarks>
        public bool TaxChargeAny
        {
            // Evaluated on every read from the two stored flags, so it can never disagree with
            // them and has nothing of its own to persist.
            get
            {
                // Either flag alone is enough; with TaxChargeApply set, TaxSecondChargeApply is
                // not even read.
                if (TaxChargeApply)
                    return true;
                // This makes the result true when only the second tax is applied, even with the
                // first one off.
                if (TaxSecondChargeApply)
                    return true;
                // Only reached when both flags are false, so a new instance, whose bools default
                // to false, reports no tax charge. The rates, names and the compound flag play no
                // part in this result.
                return false;
            }
        }

        #endregion
    }
}
