/*
 * Declares a single read-write flag for scaling the company logo to fit the page width.
 */
namespace LorlaLia.Settings.Interfaces.Entity
{
    public interface ISettingsCompanyLogo
    {
        bool ScaleCompanyLogoToFitPageWidth { get; set; }
    }
}
