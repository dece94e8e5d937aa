using LorlaLia.Infrastructure;

namespace LorlaLia.Presentation.Settings.Interfaces
{
    public interface IGeneralSettingsViewDialogFactory
    {
        void Create(OptionsTab tabIndex);
    }
}
