namespace LorlaLia.JobDetails
{
    public partial class TabJobDetailsView
    {
        public TabJobDetailsView()
        {
            InitializeComponent();
        }
    }
}
