/*
 * Backs the Edit menu. Its entries are the input items' routed commands, which the input items
 * tab handles, so the view model holds nothing of its own.
 */
using LorlaLia.InfraStructure.Xaml;

namespace LorlaLia.Menu
{
    public class MenuEditViewModel : ViewModelBase
    {
    }
}
