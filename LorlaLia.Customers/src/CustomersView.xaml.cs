using LorlaLia.InfraStructure.Xaml;

namespace LorlaLia.Customers
{
    public partial class CustomersView : WindowBase
    {
        public CustomersView()
        {
            InitializeComponent();
        }
    }
}
