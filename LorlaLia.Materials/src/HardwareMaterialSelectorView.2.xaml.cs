/*
 * Code-behind that only loads the markup of the hardware material selector window.
 */
using LorlaLia.InfraStructure.Xaml;

namespace LorlaLia.Materials
{
    public partial class HardwareMaterialSelectorView : WindowBase
    {
        public HardwareMaterialSelectorView()
        {
            InitializeComponent();
        }
    }
}
