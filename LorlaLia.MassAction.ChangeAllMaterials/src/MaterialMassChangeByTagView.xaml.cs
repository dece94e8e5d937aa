/*
 * Code-behind for the replace-by-tag window; the constructor just loads its XAML content.
 */
using System.Windows.Markup;
using LorlaLia.InfraStructure.Xaml;

namespace LorlaLia.MassAction.ChangeAllMaterials
{
    public partial class MaterialMassChangeByTagView : WindowBase, IComponentConnector
	{
		public MaterialMassChangeByTagView()
		{
			InitializeComponent();
		}
	}
}
