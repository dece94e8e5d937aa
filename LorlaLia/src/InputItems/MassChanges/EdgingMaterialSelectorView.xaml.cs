namespace LorlaLia.InputItems.MassChanges
{
    public partial class EdgingMaterialSelectorView
    {
        public EdgingMaterialSelectorView()
        {
            InitializeComponent();
        }
    }
}
