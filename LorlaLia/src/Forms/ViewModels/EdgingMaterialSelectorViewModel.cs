/*
 * Drives a modal dialog that picks one edging material from the shared EdgingMaterials store, with
 * a fixed None entry at the top of the list. Each change to FilterText restarts a timer, and when
 * the timer ticks LoadMaterials rebuilds Materials as None followed by the materials whose names
 * start with the filter text, ignoring case. The Next and Previous commands keep SelectedIndex and
 * SelectedMaterial in step: index 0 is None and index n is the nth filtered material. Edit and
 * Manage open further dialogs, then write back to the store or reload from it. Select and Cancel
 * set the dialog result and ask the window to close.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LorlaLiaCommon;
using Microsoft.Practices.Composite.Presentation.Commands;
using LorlaLiaDL;
using LorlaLiaDL.Interfaces;
using LorlaLiaDL.Repositories.Images;
using LorlaLiaCommon.Collections;
using System.Windows.Media.Imaging;
using System.Windows.Data;
using LorlaLia.Forms.Views;
using System.Windows;
using System.Collections.ObjectModel;
using System.Windows.Threading;
using System.Diagnostics;
using LorlaLiaCommon.Services;
using LorlaLiaCommon.Events;
using Microsoft.Practices.Composite.Presentation.Events;

namespace LorlaLia.Forms.ViewModels
{
    public class EdgingMaterialSelectorViewModel : ViewModelBase
    {
        #region Members

        private IEdgingMaterial _selectedMaterial;
        private CompositeCollection _materials;
        private string _filterText;
        /// <summary>
        /// Lazy LINQ query over the store, so every Count, ElementAt or Contains re-runs the filter
        /// against the store's current values and the current FilterText.
        /// </summary>
        private IEnumerable<IEdgingMaterial> _filterView;
        /// <summary>
        /// Restarted on each FilterText change so that filtering waits for a pause in typing, and
        /// stopped again on its first tick.
        /// </summary>
        private DispatcherTimer _timer;
        /// <summary>
        /// The filtered count plus one for the None entry, so valid indexes run from 0 to this
        /// value minus 1.
        /// </summary>
        private long _totalAvailableMaterials;
        /// <summary>
        /// Position in Materials: 0 is None, and any i above 0 is _filterView element i-1.
        /// </summary>
        private int _selectedIndex;
        private bool _showEditMaterial;
        private string _pieceName;
        /// <summary>
        /// True only while LoadMaterials runs, so a call that arrives during a load does nothing.
        /// </summary>
        private bool _addComposite = false;
        private bool _keyboardFocusOnList;

        #endregion

        #region Properties

        public DelegateCommand<object> SelectCommand { get; private set; }
        public DelegateCommand<object> CancelCommand { get; private set; }
        public DelegateCommand<object> MaterialNextCommand { get; private set; }
        public DelegateCommand<object> MaterialEditCommand { get; private set; }
        public DelegateCommand<object> MaterialPreviousCommand { get; private set; }
        public DelegateCommand<object> MaterialSupplierWebsiteCommand { get; private set; }
        public DelegateCommand<object> ManageMaterialsCommand { get; private set; }
        /// <summary>
        /// Returns the shared store itself rather than the filtered list, so lookups by UID see
        /// every material.
        /// </summary>
        public ObservableDictionary<string, IEdgingMaterial> MaterialCollection { get { return EdgingMaterials.Current; } }

        public bool KeyboardFocusOnList
        {
            get { return _keyboardFocusOnList; }
            set
            {
                _keyboardFocusOnList = value;
                OnPropertyChanged("KeyboardFocusOnList");
            }
        }
        public Visibility PieceNameVisibility
        {
            get
            {
                // A name made only of spaces counts as empty and hides the label.
                if (PieceName.Trim().Length == 0) return Visibility.Collapsed;
                return Visibility.Visible;
            }
        }

        public string PieceName
        {
            get { return _pieceName; }
            private set
            {
                if (_pieceName != value)
                {
                    _pieceName = value;
                    OnPropertyChanged("PieceName");
                    // PieceNameVisibility is computed from PieceName, so it is announced here as
                    // well.
                    OnPropertyChanged("PieceNameVisibility");
                }
            }
        }

        /// <summary>
        /// The index of the selected material
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                return _selectedIndex;
            }
            set
            {
                if (_selectedIndex != value)
                {
                    _selectedIndex = value;
                    OnPropertyChanged("SelectedIndex");
                    // Index 0 is the None entry and -1 means nothing is selected; neither can be
                    // edited, so the edit buttons are hidden.
                    if (_selectedIndex < 1)
                        ShowEditMaterial = false;
                    else
                        ShowEditMaterial = true;
                    OnPropertyChanged("ShowEditMaterial");
                }
            }
        }

        /// <summary>
        /// Sets whether the Edit and Manage Materials buttons are to be displayed.
        /// </summary>
        public bool ShowEditMaterial
        {
            get
            {
                return _showEditMaterial;
            }
            set
            {
                if (_showEditMaterial != value)
                {
                    _showEditMaterial = value;
                    OnPropertyChanged("ShowEditMaterial");
                }
            }
        }

        /// <summary>
        /// Gets and sets the total number of possible materials to be selected
        /// </summary>
        public long TotalAvailableMaterials
        {
            get { return _totalAvailableMaterials; }
            private set
            {
                _totalAvailableMaterials = value;
                OnPropertyChanged("TotalAvailableMaterials");
            }
        }

        /// <summary>
        /// Gets the visibility of the product webpage URL
        /// </summary>
        public Visibility ProductWebsiteVisible
        {
            get
            {
                if (SelectedMaterial != null)
                {
                    // A website made only of spaces is treated as having none.
                    if (SelectedMaterial.SupplierWebsite.Trim().Length > 0)
                        return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Gets and sets the Material which has been selected
        /// </summary>
        public IEdgingMaterial SelectedMaterial
        {
            get { return _selectedMaterial; }
            set
            {
                if (_selectedMaterial != value)
                {
                    _selectedMaterial = value;
                    OnPropertyChanged("SelectedMaterial");
                    // DisplayImage, ProductWebsiteVisible and Select_CanExecute all depend on the
                    // selection, so all are refreshed whenever it changes.
                    OnPropertyChanged("DisplayImage");
                    OnPropertyChanged("ProductWebsiteVisible");
                    SelectCommand.RaiseCanExecuteChanged();
                }
            }
        }

        /// <summary>
        /// retrieved the image for the material
        /// </summary>
        public BitmapSource DisplayImage
        {
            get
            {
                try
                {
                    // A null selection, or any failure in the image lookup, falls back to an empty
                    // bitmap instead of throwing into the binding.
                    return ImageRepository.Current.GetImage(SelectedMaterial.UID);
                }
                catch (Exception)
                {
                    return new BitmapImage();
                }
            }
        }

        /// <summary>
        /// Gets the CompositeCollection containing the materials to be used
        /// </summary>
        public CompositeCollection Materials
        {
            get { return _materials; }
        }

        public string FilterText
        {
            get { return _filterText; }
            set
            {
                // Stopping before starting resets the countdown, so only the last change in a
                // burst of typing leads to LoadMaterials.
                _timer.Stop();
                _filterText = value;
                OnPropertyChanged("FilterText");
                _timer.Start();
            }
        }

        #endregion

        #region Command Methods and Predicates

        /// <summary>
        /// Cancel can always be executed
        /// </summary>
        private bool Cancel_CanExecute(object o)
        {
            return true;
        }

        /// <summary>
        /// Go back to the previous material
        /// </summary>
        private bool Previous_CanExecute(object o)
        {
            return true;
        }

        /// <summary>
        /// Go to the next material
        /// </summary>
        private bool Next_CanExecute(object o)
        {
            return true;
        }

        /// <summary>
        /// Open the supplier website
        /// </summary>
        private bool OpenWebsite_CanExecute(object o)
        {
            return true;
        }

        /// <summary>
        /// manage the materials
        /// </summary>
        private bool ManageMaterials_CanExecute(object o)
        {
            return true;
        }

        /// <summary>
        /// Select the material
        /// </summary>
        private bool Select_CanExecute(object o)
        {
            // Select stays disabled until something, including the None entry, is chosen.
            if (SelectedMaterial != null) return true;
            return false;
        }

        /// <summary>
        /// Manage the available materials
        /// </summary>
        private void ManageMaterials_Executed(object order)
        {
            IEdgingMaterial selectedMaterial = SelectedMaterial;

            // The old selection is kept in a local and cleared here; after the reload it is put
            // back only if the filtered query still contains it.
            SelectedMaterial = null;
            EdgingMaterialsView view = new EdgingMaterialsView();
            EdgingMaterialsViewModel model = new EdgingMaterialsViewModel();
            view.DataContext = model;
            bool? result = view.ShowDialog();
            // The reload happens at once rather than through the timer, so the check below sees
            // the store as the manage dialog left it.
            LoadMaterials();

            if (selectedMaterial == EdgingMaterial.NoneMaterial || _filterView.Contains(selectedMaterial))
                SelectedMaterial = selectedMaterial;
            else
                SelectedMaterial = _filterView.FirstOrDefault();
            SyncSelectedIndex();
            KeyboardFocusOnList = true;
        }

        /// <summary>
        /// Go to the next material, if we're at the end, stay there
        /// </summary>
        private void Next_Executed(object order)
        {
            // Example: with 3 filtered materials TotalAvailableMaterials is 4, so at index 3 the
            // test 3 < 3 fails and the selection stays on the last material.
            if (SelectedIndex < (this.TotalAvailableMaterials - 1))
            {
                if (_filterView != null)
                {
                    SelectedIndex += 1;
                    // Stepping from -1 lands on 0, the None entry; any other index i maps to
                    // filtered element i-1, so index 2 is the second match.
                    if (SelectedIndex == 0)
                        SelectedMaterial = EdgingMaterial.NoneMaterial;
                    else
                        SelectedMaterial = _filterView.ElementAt(SelectedIndex - 1);
                }
            }
        }

        /// <summary>
        /// Open theh supplier webpage
        /// </summary>
        private void OpenWebsite_Executed(object order)
        {
            // Starting a process from the URL string lets the shell open it with the system's
            // default handler.
            Process.Start(new ProcessStartInfo(SelectedMaterial.SupplierWebsite));
        }

        /// <summary>
        /// Go to the previous material, if we're at the begining, stay there
        /// </summary>
        private void Previous_Executed(object order)
        {
            // At 0 (None) or -1 nothing happens, and a step back from index 1 lands on None.
            if (SelectedIndex > 0)
            {
                SelectedIndex -= 1;
                if (SelectedIndex == 0)
                    SelectedMaterial = EdgingMaterial.NoneMaterial;
                else
                    SelectedMaterial = _filterView.ElementAt(SelectedIndex - 1);
            }
        }

        /// <summary>
        /// Set the parameters and close the window
        /// </summary>
        private void Select_Executed(object order)
        {
            DialogResult = true;
            CloseWindow = true;
        }

        /// <summary>
        /// Set the parameters and close the window
        /// </summary>
        private void Cancel_Executed(object order)
        {
            DialogResult = false;
            CloseWindow = true;
        }

        #endregion

        /// <summary>
        /// 	Loads the edging materials matching the filter text and adds them, after the None material,
        /// 		to the Materials collection.
        /// 		The Materials collection must exist prior to calling this method.
        /// </summary>
        private void LoadMaterials()
        {
            if (!_addComposite)
            {
                _addComposite = true;
                // The test is a lower-cased prefix match, so the filter "Oak" matches "oak veneer"
                // but not "Red oak".
                string filter = FilterText.ToLower();
                _filterView = EdgingMaterials.Current.Values.Where(m => m.Name.ToLower().StartsWith(filter));
                // Counting enumerates the query once, and the +1 accounts for the None entry.
                TotalAvailableMaterials = _filterView.Count() + 1;
                this.Materials.Clear();
                CollectionContainer container = new CollectionContainer();
                container.Collection = _filterView;
                // None is added as a single item and the query through a CollectionContainer, so
                // the list shows None first and the matches after it.
                this.Materials.Add(EdgingMaterial.NoneMaterial);
                this.Materials.Add(container);
                SyncSelectedIndex();
                _addComposite = false;
            }
        }

        /// <summary>
        /// Edit the material that has been selected
        /// </summary>
        private void MaterialEdit_Executed(object order)
        {
            var view = new EdgingMaterialView();
            // The edit dialog works on a clone, so cancelling leaves the stored material
            // unchanged.
            var model = new EdgingMaterialViewModel((EdgingMaterial)ObjectMappingService.Clone(this.SelectedMaterial));

            view.DataContext = model;
            view.ShowDialog();

            if (model.IsSaved)
            {
                IEdgingMaterial toSave;
                // The clone is matched to the stored material by UID; if the store no longer holds
                // that UID, the edits are dropped and nothing is saved.
                if (this.MaterialCollection.TryGetValue(model.Material.UID, out toSave))
                {
                    //clone E1 onto E2
                    ObjectMappingService.Update(model.Material, toSave);
                    //save
                    try
                    {
                        // The values have already been copied onto the store's own instance, so
                        // list bindings keep the same object; if Save throws, that in-memory
                        // change remains and only a message is shown.
                        EdgingMaterials.Current.Save();
                        // Published only after a successful Save, with a null payload, so other
                        // modules subscribed to OptionsSavedEvent can react.
                        ConstantObjects.Instance.EventAgg.GetEvent<OptionsSavedEvent>().Publish(null);
                    }
                    catch (Exception ex)
                    {
                        MessageBoxResult result = MessageBox.Show(LorlaLia.Properties.Resources.ErrorSavingEdgingDash + ex.Message, LorlaLia.Properties.Resources.ErrorSaving, MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }
            }
        }

        /// <summary>
        /// event handler for when the timer ticks
        /// </summary>
        private void TimerExpired(object sender, EventArgs e)
        {
            // Stopping first makes each burst of typing produce exactly one reload.
            _timer.Stop();
            LoadMaterials();
        }

        private void SyncSelectedIndex()
        {
            if (SelectedMaterial == EdgingMaterial.NoneMaterial)
                SelectedIndex = 0;
            else if (SelectedMaterial != null && _filterView.Contains(SelectedMaterial))
                SelectedIndex = _filterView.ToList().IndexOf(SelectedMaterial) + 1;
            else
            {
                SelectedMaterial = null;
                SelectedIndex = -1;
            }
        }

        private bool FilterMatch(IEdgingMaterial material)
        {
            return material.Name.ToLower().StartsWith(FilterText.ToLower());
        }
    }
}
