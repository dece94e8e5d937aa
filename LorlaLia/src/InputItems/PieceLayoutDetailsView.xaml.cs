namespace LorlaLia.InputItems
{
    public partial class PieceLayoutDetailsView
    {
        public PieceLayoutDetailsView()
        {
            InitializeComponent();
        }
    }
}
