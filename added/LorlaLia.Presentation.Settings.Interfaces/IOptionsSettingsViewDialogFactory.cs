using LorlaLia.Infrastructure;

namespace LorlaLia.Presentation.Settings.Interfaces
{
    public interface IOptionsSettingsViewDialogFactory
    {
        void Create(OptionsTab tabIndex);
    }
}
