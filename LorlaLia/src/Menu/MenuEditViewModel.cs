/*
 * Backs the Edit menu. Its entry, mass changes, is the main view model's command, so this view
 * model holds nothing of its own.
 */
using LorlaLia.InfraStructure.Xaml;

namespace LorlaLia.Menu
{
    public class MenuEditViewModel : ViewModelBase
    {
    }
}
