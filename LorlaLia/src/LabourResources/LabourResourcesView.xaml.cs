namespace LorlaLia.LabourResources
{
    public partial class LabourResourcesView : InfraStructure.Xaml.WindowBase
    {
        public LabourResourcesView()
        {
            InitializeComponent();
        }
    }
}
