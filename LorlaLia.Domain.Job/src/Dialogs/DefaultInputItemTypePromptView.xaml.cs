using LorlaLia.InfraStructure.Xaml;

namespace LorlaLia.Domain.Job.Dialogs
{
    public partial class DefaultInputItemTypePromptView : WindowBase
    {
        public DefaultInputItemTypePromptView()
        {
            InitializeComponent();
        }
    }
}
