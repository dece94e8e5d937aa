namespace LorlaLia.Library
{
    public partial class MissingLibraryItemMassChangerView
    {
        public MissingLibraryItemMassChangerView()
        {
            InitializeComponent();
        }
    }
}
