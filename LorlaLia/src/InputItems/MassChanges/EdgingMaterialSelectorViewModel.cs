/*
 * Picks one edging material for a piece, or none: the list starts with a None entry (index 0),
 * followed by the edging materials whose names start with the filter text. Next and Previous step
 * through that list; the choice counts only when Select confirms it.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using LorlaLia.Dialog;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Languages.Properties;
using LorlaLia.Materials.Interfaces;
using Microsoft.Practices.Prism.Commands;

namespace LorlaLia.InputItems.MassChanges
{
    public class EdgingMaterialSelectorViewModel : DialogViewModelBase, IEdgingMaterialSelectorViewModel
    {
        private readonly IImageRepository _imageRepository;
        private List<IEdgingMaterial> _filtered = new List<IEdgingMaterial>();
        private string _filterText = string.Empty;
        private int _selectedIndex;

        public EdgingMaterialSelectorViewModel(string selectedMaterialUid, string pieceName, IEnumerable<IEdgingMaterial> edgingMaterials,
            IImageRepository imageRepository)
        {
            _imageRepository = imageRepository;
            MaterialCollection = edgingMaterials;
            PieceName = pieceName;
            SelectCommand = new DelegateCommand<object>(o => DialogOk());
            CancelCommand = new DelegateCommand<object>(o => DialogCancel());
            MaterialNextCommand = new DelegateCommand<object>(o => SelectedIndex = System.Math.Min(SelectedIndex + 1, (int)TotalAvailableMaterials - 1));
            MaterialPreviousCommand = new DelegateCommand<object>(o => SelectedIndex = System.Math.Max(SelectedIndex - 1, 0));
            MaterialSupplierWebsiteCommand = new DelegateCommand<object>(o => Process.Start(new ProcessStartInfo(SelectedMaterial.SupplierWebsite)),
                o => ProductWebsiteVisible == Visibility.Visible);
            Filter();
            SelectedMaterial = edgingMaterials.FirstOrDefault(m => m.UID == selectedMaterialUid);
        }

        public DelegateCommand<object> SelectCommand { get; private set; }
        public DelegateCommand<object> CancelCommand { get; private set; }
        public DelegateCommand<object> MaterialNextCommand { get; private set; }
        public DelegateCommand<object> MaterialPreviousCommand { get; private set; }
        public DelegateCommand<object> MaterialSupplierWebsiteCommand { get; private set; }

        public IEnumerable<IEdgingMaterial> MaterialCollection { get; private set; }

        public bool KeyboardFocusOnList { get; set; }

        public string PieceName { get; private set; }

        public Visibility PieceNameVisibility
        {
            get { return string.IsNullOrEmpty(PieceName) ? Visibility.Collapsed : Visibility.Visible; }
        }

        public CompositeCollection Materials { get; private set; }

        public long TotalAvailableMaterials
        {
            get { return _filtered.Count + 1; }
        }

        public int SelectedIndex
        {
            get { return _selectedIndex; }
            set
            {
                _selectedIndex = value;
                OnPropertyChanged("SelectedIndex");
                OnPropertyChanged("SelectedMaterial");
                OnPropertyChanged("DisplayImage");
                OnPropertyChanged("ProductWebsiteVisible");
                MaterialSupplierWebsiteCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Null while the None entry is selected.
        /// </summary>
        public IEdgingMaterial SelectedMaterial
        {
            get { return _selectedIndex > 0 && _selectedIndex <= _filtered.Count ? _filtered[_selectedIndex - 1] : null; }
            set { SelectedIndex = value == null ? 0 : _filtered.IndexOf(value) + 1; }
        }

        public BitmapSource DisplayImage
        {
            get { return SelectedMaterial == null ? null : _imageRepository.GetImage(SelectedMaterial.UID); }
        }

        public Visibility ProductWebsiteVisible
        {
            get { return SelectedMaterial == null || string.IsNullOrEmpty(SelectedMaterial.SupplierWebsite) ? Visibility.Collapsed : Visibility.Visible; }
        }

        public string FilterText
        {
            get { return _filterText; }
            set
            {
                var selected = SelectedMaterial;
                _filterText = value ?? string.Empty;
                OnPropertyChanged("FilterText");
                Filter();
                SelectedMaterial = selected;
            }
        }

        private void Filter()
        {
            _filtered = MaterialCollection.Where(m => m.Name.StartsWith(_filterText, System.StringComparison.CurrentCultureIgnoreCase))
                                          .OrderBy(m => m.Name).ToList();
            Materials = new CompositeCollection { Resources.None, new CollectionContainer { Collection = _filtered } };
            OnPropertyChanged("Materials");
            OnPropertyChanged("TotalAvailableMaterials");
        }
    }
}
