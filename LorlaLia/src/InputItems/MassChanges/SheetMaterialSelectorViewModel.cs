/*
 * Picks one sheet material, for a piece or as the replacement of a missing material; the choice counts
 * only when Select confirms it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using LorlaLia.Dialog;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Materials.Interfaces;
using Microsoft.Practices.Prism.Commands;

namespace LorlaLia.InputItems.MassChanges
{
    public class SheetMaterialSelectorViewModel : DialogViewModelBase, ISheetMaterialSelectorViewModel
    {
        private ISheetMaterial _selectedMaterial;

        public SheetMaterialSelectorViewModel(string selectedMaterialUid, string pieceName, IMaterials<ISheetMaterial> sheetMaterials)
        {
            MaterialCollection = sheetMaterials;
            PieceName = pieceName;
            SelectCommand = new DelegateCommand<object>(o => DialogOk(), o => SelectedMaterial != null);
            CancelCommand = new DelegateCommand<object>(o => DialogCancel());
            SelectedMaterial = selectedMaterialUid == null ? null : sheetMaterials.TryGetMaterialByUID(selectedMaterialUid);
        }

        public DelegateCommand<object> SelectCommand { get; private set; }
        public DelegateCommand<object> CancelCommand { get; private set; }

        public IMaterials<ISheetMaterial> MaterialCollection { get; private set; }

        public IEnumerable<ISheetMaterial> Materials
        {
            get { return MaterialCollection.OrderBy(m => m.Name).ToList(); }
        }

        public bool KeyboardFocusOnList { get; set; }

        public string PieceName { get; private set; }

        public Visibility PieceNameVisibility
        {
            get { return string.IsNullOrEmpty(PieceName) ? Visibility.Collapsed : Visibility.Visible; }
        }

        public ISheetMaterial SelectedMaterial
        {
            get { return _selectedMaterial; }
            set
            {
                _selectedMaterial = value;
                OnPropertyChanged("SelectedMaterial");
                SelectCommand.RaiseCanExecuteChanged();
            }
        }
    }
}
