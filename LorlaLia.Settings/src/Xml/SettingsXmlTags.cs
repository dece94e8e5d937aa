namespace LorlaLia.Settings.Xml
{
    public static class SettingsXmlTags
    {
        public const string CompanyLogoScaleToFitPageWidth = "ScaleCompanyLogoToFitPageWidth";
    }
}
