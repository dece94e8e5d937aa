namespace LorlaLia.Settings.Entity
{
    #region using

    using LorlaLia.Settings.Interfaces;

    #endregion

    /// <summary>
    ///     The SettingsOptimizer class implements the ISettingsOptimizer interface.
    ///     It is using by SettingsIO when its loading and saving the settings.
    ///     It is also using by the ProjectHost in LorlaLiaDotNet for storing the settings
    ///     in a project file.
    /// </summary>
    /// <remarks>
    ///     SettingsIO -- reads/writes --> SettingsHost
    /// </remarks>
    public class SettingsOptimizer : ISettingsOptimizer
    {
        #region Public Properties

        /// <summary>
        ///     Gets or sets the blade width.
        /// </summary>
        /// <remarks>
        ///     No description is present for
        ///     the ISettingsOptimizer interface.
        /// </remarks>
        public double BladeWidth { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether [group by edging].
        /// </summary>
        /// <remarks>
        ///     No description is present for
        ///     the ISettingsOptimizer interface.
        /// </remarks>
        public bool GroupByEdging { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether [group by grooving].
        /// </summary>
        /// <remarks>
        ///     No description is present for
        ///     the ISettingsOptimizer interface.
        /// </remarks>
        public bool GroupByGrooving { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether [group by holes].
        /// </summary>
        /// <remarks>
        ///     No description is present for
        ///     the ISettingsOptimizer interface.
        /// </remarks>
        public bool GroupByHoles { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether [group by labeling].
        /// </summary>
        /// <remarks>
        ///     No description is present for
        ///     the ISettingsOptimizer interface.
        /// </remarks>
        public bool GroupByLabeling { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether [group by size].
        /// </summary>
        /// <remarks>
        ///     No description is present for
        ///     the ISettingsOptimizer interface.
        /// </remarks>
        public bool GroupBySize { get; set; }

        /// <summary>
        ///     Gets or sets the type of the wastage placement.
        /// </summary>
        /// <remarks>
        ///     No description is present for
        ///     the ISettingsOptimizer interface.
        /// </remarks>
        public int WastagePlacementType { get; set; }

        /// <summary>
        ///     Gets or sets the number of optimization stages.
        /// </summary>
        /// <remarks>
        ///     No description is present for
        ///     the ISettingsOptimizer interface.
        /// </remarks>
        public int OptimizationNoStages { get; set; }

        /// <summary>
        ///     Gets or sets the optimization level.
        /// </summary>
        /// <remarks>
        ///     No description is present for
        ///     the ISettingsOptimizer interface.
        /// </remarks>
        public OptimizationLevels OptimizationLevel { get; set; }

        /// <summary>
        ///     Gets or sets the type of the optimization.
        /// </summary>
        /// <remarks>
        ///     No description is present for the ISettingsOptimizer interface.
        /// </remarks>
        public int OptimizationType { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether [optimization random
        ///     seed].
        /// </summary>
        /// <remarks>
        ///     No description is present for
        ///     the ISettingsOptimizer interface.
        /// </remarks>
        public bool OptimizationRandomSeed { get; set; }

        /// <summary>
        ///     Gets or sets the sheet trim top.
        /// </summary>
        /// <remarks>
        ///     No description is present for
        ///     the ISettingsOptimizer interface.
        /// </remarks>
        public double SheetTrimTop { get; set; }

        /// <summary>
        ///     Gets or sets the sheet trim left.
        /// </summary>
        /// <remarks>
        ///     No description is present for
        ///     the ISettingsOptimizer interface.
        /// </remarks>
        public double SheetTrimLeft { get; set; }

        /// <summary>
        ///     Gets or sets the sheet trim bottom.
        /// </summary>
        /// <remarks>
        ///     No description is present for
        ///     the ISettingsOptimizer interface.
        /// </remarks>
        public double SheetTrimBottom { get; set; }

        /// <summary>
        ///     Gets or sets the sheet trim right.
        /// </summary>
        /// <remarks>
        ///     No description is present for
        ///     the ISettingsOptimizer interface.
        /// </remarks>
        public double SheetTrimRight { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether the trim is excluded
        ///     from the cutting price.
        /// </summary>
        /// <remarks>
        ///     No description is present for
        ///     the ISettingsOptimizer interface.
        /// </remarks>
        public bool ExcludeTrimFromCuttingPrice { get; set; }

        /// <summary>
        ///     Gets or sets the default grooving depth.
        /// </summary>
        /// <remarks>
        ///     No description is present for
        ///     the ISettingsOptimizer interface.
        /// </remarks>
        public string DefaultGroovingDepth { get; set; }

        /// <summary>
        ///     Gets or sets the default grooving offset.
        /// </summary>
        /// <remarks>
        ///     No description is present for
        ///     the ISettingsOptimizer interface.
        /// </remarks>
        public string DefaultGroovingOffset { get; set; }

        /// <summary>
        ///     Gets or sets the default grooving width.
        /// </summary>
        /// <remarks>
        ///     No description is present for
        ///     the ISettingsOptimizer interface.
        /// </remarks>
        public string DefaultGroovingWidth { get; set; }

        /// <summary>
        ///     Gets or sets the default hole depth.
        /// </summary>
        /// <remarks>
        ///     No description is present for
        ///     the ISettingsOptimizer interface.
        /// </remarks>
        public string DefaultHoleDepth { get; set; }

        /// <summary>
        ///     Gets or sets the default hole diameter.
        /// </summary>
        /// <remarks>
        ///     No description is present for
        ///     the ISettingsOptimizer interface.
        /// </remarks>
        public string DefaultHoleDiameter { get; set; }

        /// <summary>
        ///     Gets or sets the drawing screen piece symbol option.
        /// </summary>
        /// <remarks>
        ///     No description is present for
        ///     the ISettingsOptimizer interface.
        /// </remarks>
        public int DrawingScreenPieceSymbolOption { get; set; }

        /// <summary>
        ///     Gets or sets the drawing print piece symbol option.
        /// </summary>
        /// <remarks>
        ///     No description is present for
        ///     the ISettingsOptimizer interface.
        /// </remarks>
        public int DrawingPrintPieceSymbolOption { get; set; }

        #endregion
    }
}
