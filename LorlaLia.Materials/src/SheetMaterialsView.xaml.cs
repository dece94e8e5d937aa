/*
 * Code-behind for the sheet materials window, a WindowBase subclass whose constructor only loads
 * its XAML markup.
 */
using LorlaLia.InfraStructure.Xaml;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Controls;

namespace LorlaLia.Materials
{
    /// <summary>
    /// SheetMaterialsView.xaml の相互作用ロジック
    /// </summary>
    public partial class SheetMaterialsView : WindowBase
    {
        #region コンストラクタ

        public SheetMaterialsView()
        {
            // InitializeComponent builds the markup content, so btnThumbnail stays null until this
            // call runs.
            InitializeComponent();
        }

        #endregion
    }
}
