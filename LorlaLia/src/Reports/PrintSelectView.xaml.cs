namespace LorlaLia.Reports
{
    public partial class PrintSelectView : InfraStructure.Xaml.WindowBase
    {
        public PrintSelectView()
        {
            InitializeComponent();
        }
    }
}
