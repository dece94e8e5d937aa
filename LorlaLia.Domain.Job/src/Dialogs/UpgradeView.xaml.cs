using LorlaLia.InfraStructure.Xaml;

namespace LorlaLia.Domain.Job.Dialogs
{
    public partial class UpgradeView : WindowBase
    {
        public UpgradeView()
        {
            InitializeComponent();
        }
    }
}
