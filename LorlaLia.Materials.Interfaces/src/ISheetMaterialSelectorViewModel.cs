/*
 * View model for the sheet material selector: the materials on offer, the chosen one, piece name
 * visibility, list focus and the dialog result. Only KeyboardFocusOnList can be set.
 */
using System.Windows;
using LorlaLia.Domain.Materials.Interfaces;

namespace LorlaLia.Materials.Interfaces
{
    public interface ISheetMaterialSelectorViewModel
    {
        IMaterials<ISheetMaterial> MaterialCollection { get; }        
        

        bool KeyboardFocusOnList { get; set; }

        Visibility PieceNameVisibility { get; }

        ISheetMaterial SelectedMaterial { get; }

        bool DialogResult { get; }
    }
}
