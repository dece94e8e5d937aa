namespace LorlaLia.Presentation.Settings.Interfaces
{
    /// <summary>
    /// Names of the options dialog's features as they are reported to the analytics tracker.
    /// </summary>
    public static class AnalyticsFeatures
    {
        public const string LINK_TO_LORLALIA_PRO_OPTIONS_TRIGGERED = "Options Link To Pro";
        public const string COMPANY_LOGO_IMAGECHOOSE = "Company Logo Image Choose";
        public const string COMPANY_LOGO_IMAGECLEAR = "Company Logo Image Clear";
        public const string OPTIONS_RESTOREDEFAULTS_ALLTABS = "Options Restore Defaults All Tabs";
        public const string OPTIONS_RESTOREDEFAULTS_USER = "Options Restore Defaults User";
        public const string OPTIONS_RESTOREDEFAULTS_COMPANY = "Options Restore Defaults Company";
        public const string OPTIONS_RESTOREDEFAULTS_LAYOUT = "Options Restore Defaults Layout";
        public const string OPTIONS_RESTOREDEFAULTS_BANKING = "Options Restore Defaults Banking";
        public const string OPTIONS_RESTOREDEFAULTS_CLIENTDETAILS = "Options Restore Defaults Client Details";
        public const string OPTIONS_RESTOREDEFAULTS_STARTUPJOBSETTINGS = "Options Restore Defaults Startup Job Settings";
        public const string OPTIONS_RESTOREDEFAULTS_DELIVERYDETAILS = "Options Restore Defaults Delivery Details";
        public const string OPTIONS_RESTOREDEFAULTS_MAXCUTPRO = "Options Restore Defaults Pro";
    }
}
