namespace LorlaLia.InputItems.MassChanges
{
    public partial class SheetMaterialSelectorView
    {
        public SheetMaterialSelectorView()
        {
            InitializeComponent();
        }
    }
}
