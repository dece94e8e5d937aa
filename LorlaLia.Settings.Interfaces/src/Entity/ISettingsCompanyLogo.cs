/*
 * One read/write switch for whether the company logo is scaled to fit the page width.
 */
namespace LorlaLia.Settings.Interfaces.Entity
{
    public interface ISettingsCompanyLogo
    {
        bool ScaleCompanyLogoToFitPageWidth { get; set; }
    }
}
