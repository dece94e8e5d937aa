/*
 * Holds fixed snake_case tag strings, grouped by the screen or feature they name, plus a
 * process-wide machine code that is set through SetMachineCode and read through MachineCode. The
 * strings are public constants, so C# copies their values into every assembly that uses them at
 * compile time. A changed value therefore reaches another assembly only once that assembly is
 * rebuilt.
 */
namespace LorlaLia.Infrastructure.Implementations
{
    public static class UtmTagConstants
    {
        /// <summary>
        /// Null until SetMachineCode is called; the setter is private, so that method is the only
        /// way to change it, and each call replaces the previous value.
        /// </summary>
        public static string MachineCode { get; private set; }

        /// <summary>
        /// All values in this group start with "community_edition_dialog_"; the four feature
        /// entries end in "_feature", and Commercial maps to "commercial_use", so names and values
        /// do not match word for word.
        /// </summary>
        public const string CommunityEditionDialogSubscribe = "community_edition_dialog_subscribe";
        public const string CommunityEditionDialogUnlockBusinessEditionFeatures = "community_edition_dialog_unlock_business_edition_features";
        public const string CommunityEditionDialogCommercial = "community_edition_dialog_commercial_use";
        public const string CommunityEditionDialogMassChangesFeature = "community_edition_dialog_mass_changes_feature";
        public const string CommunityEditionDialogCostVsSellingFeature = "community_edition_dialog_cost_vs_selling_feature";
        public const string CommunityEditionDialogBatchReportsFeature = "community_edition_dialog_batch_reports_feature";
        public const string CommunityEditionDialogTensionFreeCutsFeature = "community_edition_dialog_tension_free_cuts_feature";

        /// <summary>
        /// Eleven values in this group end in "_limit_reached"; LibraryItemsReached maps to
        /// "library_limit_reached" and ExportAllLayoutsLimitReached to the singular
        /// "export_all_layout_limit_reached".
        /// </summary>
        public const string CustomerLimitReached = "customer_limit_reached";
        public const string ExcelImportLimitReached = "excel_import_limit_reached";
        public const string ExportAllLayoutsLimitReached = "export_all_layout_limit_reached";
        public const string BladeThicknessOverrideLimitReached = "blade_thickness_override_limit_reached";
        public const string SheetTrimOverrideLimitReached = "sheet_trim_override_limit_reached";
        public const string ShortExpansionLimitReached = "short_expansion_limit_reached";
        public const string GrainMatchLimitReached = "grain_match_limit_reached";
        public const string LongExpansionLimitReached = "long_expansion_limit_reached";
        public const string HolesLimitReached = "holes_limit_reached";
        public const string GroovingLimitReached = "grooving_limit_reached";
        /// <summary>
        /// From here on the values stop ending in "_limit_reached";
        /// MultiplyDuplicateQuantityExceeded ends in "_exceeded" instead.
        /// </summary>
        public const string EdgingMaterialsWastagePerEdging = "edging_materials_wastage_per_edging";
        public const string GeneralSettingsSettingsLocationFile = "general_settings_settings_location_file";
        public const string MultiplyDuplicateQuantityExceeded = "multiply_duplicate_quantity_exceeded";
        /// <summary>
        /// These two import values differ only in their "prev61" and "v61" suffixes.
        /// </summary>
        public const string ImportKdMaxPolandPreVersionSixPointOne = "import_kd_max_poland_prev61";
        public const string ImportKdMaxPolandVersionSixPointOne = "import_kd_max_poland_v61";
        public const string ImportCabMaster = "import_cab_master";
        public const string LibraryItemsReached = "library_limit_reached";

        /// <summary>
        /// Both license values share the "license_information_" prefix and end in "_link".
        /// </summary>
        public const string LicenseInformationUpgradeLink = "license_information_upgrade_link";
        public const string LicenseInformationTermsOfUseLink = "license_information_terms_of_use_link";
        
        /// <summary>
        /// Ten pairs, one per kind of mass change, each pairing a single-target value with a
        /// matching "change_all" value; the edging and expansions pairs list the All form first.
        /// </summary>
        public const string MassChangesChangePanelGrooving = "mass_changes_change_panel_grooving";
        public const string MassChangesChangeAllPanelGrooving = "mass_changes_change_all_panel_grooving";
        public const string MassChangesChangePanelHoles = "mass_changes_change_panel_holes";
        public const string MassChangesChangeAllPanelHoles = "mass_changes_change_all_panel_holes";
        public const string MassChangesChangeMaterials = "mass_changes_change_materials";
        public const string MassChangesChangeAllMaterials = "mass_changes_change_all_materials";
        public const string MassChangesChangeAllPanelEdging = "mass_changes_change_all_panel_edging";
        public const string MassChangesChangePanelEdging = "mass_changes_change_panel_edging";
        public const string MassChangesChangeAllPanelExpansions = "mass_changes_change_all_panel_expansions";
        public const string MassChangesChangePanelExpansions = "mass_changes_change_panel_expansions";
        public const string MassChangesChangePanelSizes = "mass_changes_change_panel_sizes";
        public const string MassChangesChangeAllPanelSizes = "mass_changes_change_all_panel_sizes";
        public const string MassChangesChangePanelRotation = "mass_changes_change_panel_rotation";
        public const string MassChangesChangeAllPanelRotation = "mass_changes_change_all_panel_rotation";
        public const string MassChangesChangePanelQuantities = "mass_changes_change_panel_quantities";
        public const string MassChangesChangeAllPanelQuantities = "mass_changes_change_all_panel_quantities";
        public const string MassChangesChangeNotes = "mass_changes_change_notes";
        public const string MassChangesChangeAllNotes = "mass_changes_change_all_notes";
        public const string MassChangesChangeNames = "mass_changes_change_names";
        public const string MassChangesChangeAllNames = "mass_changes_change_all_names";

        /// <summary>
        /// Print and export each come in a reports variant and a labels variant.
        /// </summary>
        public const string BatchReportsPrint = "batch_reports_print";
        public const string BatchLabelsPrint = "batch_labels_print";

        public const string BatchReportsExport = "batch_reports_export";
        public const string BatchLabelsExport = "batch_labels_export";

        /// <summary>
        /// Each value is "csv_export_summary_" plus the rest of the name; the two tax values differ
        /// only in their trailing digit.
        /// </summary>
        public const string CsvExportSummaryCost = "csv_export_summary_cost";
        public const string CsvExportSummarySubTotal = "csv_export_summary_sub_total";
        public const string CsvExportSummaryTax1 = "csv_export_summary_tax1";
        public const string CsvExportSummaryTax2 = "csv_export_summary_tax2";
        public const string CsvExportSummaryProfit = "csv_export_summary_profit";
        public const string CsvExportSummaryGrandTotal = "csv_export_summary_grand_total";

        /// <summary>
        /// The line values cover price, cost and profit, while the total values cover only cost and
        /// profit.
        /// </summary>
        public const string ResourceSummaryPricePerUnit = "resource_summary_price_per_unit";
        public const string ResourceSummaryUnits = "resource_summary_units";
        public const string ResourceSummaryLineCost = "resource_summary_line_cost";
        public const string ResourceSummaryLineProfit = "resource_summary_line_profit";
        public const string ResourceSummaryLinePrice = "resource_summary_line_price";
        public const string ResourceSummaryTotalCost = "resource_summary_total_cost";
        public const string ResourceSummaryTotalProfit = "resource_summary_total_profit";

        /// <summary>
        /// These values carry no group prefix, unlike the groups around them.
        /// </summary>
        public const string SendFeedback = "send_feedback";
        public const string ReportABug = "report_a_bug";
        public const string RequestAFeature = "request_a_feature";
        public const string HowDoI = "how_do_i";
        public const string Tutorials = "tutorials";
        public const string ReleaseNotes = "release_notes";

        /// <summary>
        /// These share the prefix of the first dialog group; BusinessEditionFeatures is a different
        /// value from UnlockBusinessEditionFeatures above.
        /// </summary>
        public const string CommunityEditionDialogBusinessEditionFaq = "community_edition_dialog_business_edition_faq";
        public const string CommunityEditionDialogCommunityEditionFaq = "community_edition_dialog_community_edition_faq";
        public const string CommunityEditionDialogBusinessEditionFeatures = "community_edition_dialog_business_edition_features";

        /// <summary>
        /// MeasurementSelectorSetupWizardTutorials maps to text beginning "measurment", so match
        /// the value as written rather than rebuilding it from the name.
        /// </summary>
        public const string FirstTimeSetupWizardTutorials = "first_time_setup_wizard_tutorials";
        public const string SetupWizardTutorials = "setup_wizard_tutorials";
        public const string MeasurementSelectorSetupWizardTutorials = "measurment_selector_setup_wizard_tutorials";
        /// <summary>
        /// Every help button value is "help_button_" plus the snake_case of the rest of the name,
        /// except HelpButtonLabourItem, which maps to "help_button_labor_item".
        /// </summary>
        public const string HelpButtonImportCsv = "help_button_import_csv";
        public const string HelpButtonImportExcel = "help_button_import_excel";
        public const string HelpButtonOptimizationSeed = "help_button_optimization_seed";
        public const string HelpButtonPanelLongExpansion = "help_button_panel_long_expansion";
        public const string HelpButtonPanelShortExpansion = "help_button_panel_short_expansion";
        public const string HelpButtonPanelEdging = "help_button_panel_edging";
        public const string HelpButtonPanelHoles = "help_button_panel_holes";
        public const string HelpButtonPanelGrooving = "help_button_panel_grooving";
        /// <summary>
        /// SheetMaterialTrimSettings and SheetTrimSettings below are two separate values.
        /// </summary>
        public const string HelpButtonSheetMaterialTrimSettings = "help_button_sheet_material_trim_settings";
        public const string HelpButtonLibraryItems = "help_button_library_items";
        public const string HelpButtonAddPosition = "help_button_add_position";
        public const string HelpButtonPanelItem = "help_button_panel_item";
        public const string HelpButtonGrainMatch = "help_button_grain_match";
        public const string HelpButtonLabourItem = "help_button_labor_item";
        public const string HelpButtonHardwareItem = "help_button_hardware_item";
        public const string HelpButtonGroupItem = "help_button_group_item";
        public const string HelpButtonEdgingItem = "help_button_edging_item";
        public const string HelpButtonPrintReport = "help_button_print_report";
        public const string HelpButtonPrintLabel = "help_button_print_label";
        public const string HelpButtonPrintBatchLabels = "help_button_print_batch_labels";
        public const string HelpButtonPrintBatchReports = "help_button_print_batch_reports";
        public const string HelpButtonOptimizationMethod = "help_button_optimization_method";
        public const string HelpButtonBladeThickness = "help_button_blade_thickness";
        public const string HelpButtonOptimizationEngine = "help_button_optimization_engine";
        public const string HelpButtonGroovingSettings = "help_button_grooving_settings";
        public const string HelpButtonPanelDefaults = "help_button_panel_defaults";
        public const string HelpButtonHoleSettings = "help_button_hole_settings";
        public const string HelpButtonLayoutGrouping = "help_button_layout_grouping";
        public const string HelpButtonPanelLabeling = "help_button_panel_labeling";
        public const string HelpButtonTextSettings = "help_button_text_settings";
        public const string HelpButtonSheetTrimSettings = "help_button_sheet_trim_settings";
        public const string HelpButtonWastagePlacement = "help_button_wastage_placement";
        
        /// <summary>
        /// ExportAllLayouts is a separate value from ExportAllLayoutsLimitReached.
        /// </summary>
        public const string ExportAllLayouts = "export_all_layouts";
        public const string CommandLineInterface = "command_line_interface";

        /// <summary>
        /// Every value in this group contains "context_menu", including those whose constant names
        /// drop "Menu".
        /// </summary>
        public const string LayoutPanelContextMenuGoToPanelInputItem = "layout_panel_context_menu_go_to_panel_input_item";
        public const string LayoutPanelContextMenuEditPanel = "layout_panel_context_menu_edit_panel";
        public const string LayoutPanelContextChangePanelRotation = "layout_panel_context_menu_change_panel_rotation";
        public const string LayoutPanelContextChangeIncludeEdgingThickness = "layout_panel_context_menu_change_include_edging_thickness";
        public const string LayoutSheetContextEditSheet = "layout_sheet_context_menu_edit_sheet";

        /// <summary>
        /// Banner and toolbar values, again with no shared prefix.
        /// </summary>
        public const string SaleBanner = "sale_banner";
        public const string OptimizedSheetsToolbar = "optimized_sheets_toolbar";
        public const string ExperimentalBanner = "experimental_banner";

        /// <summary>
        /// Stores the value as given, without checks, so null or empty text also replaces any
        /// earlier code.
        /// </summary>
        public static void SetMachineCode(string machineCode)
        {
            MachineCode = machineCode;
        }
    }
}
