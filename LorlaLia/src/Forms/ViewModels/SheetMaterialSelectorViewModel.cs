/*
 * Drives the dialog for choosing a sheet material for a piece. It filters the shared material
 * store by a case-insensitive name prefix, debouncing the filter text with a timer. It exposes the
 * filtered sequence through a CompositeCollection and tracks the selection both by object and by
 * index for next and previous browsing. It can open editors that change the stored materials, then
 * rebuild the list and save it. Select and Cancel close the dialog with a result.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using DataObjects.Enumerations;
using System.Security.Cryptography;
using System.Windows.Data;
using LorlaLiaDL;
using LorlaLiaDL.Repositories.Images;
using LorlaLiaCommon.Services;
using LorlaLiaCommon;
using LorlaLiaCommon.Collections;
using LorlaLiaCommon.Events;
using Microsoft.Practices.Composite.Presentation.Commands;
using LorlaLia.Forms.Views;
using System.Windows.Threading;
using System.Diagnostics;
using System.Windows.Media.Imaging;
using System.Windows;
using LorlaLiaCommon.Forms.Controls;
using LorlaLiaCommon.Forms.ViewModel;
using LorlaLiaDL.Interfaces;

namespace LorlaLia.Forms.ViewModels
{
    public class SheetMaterialSelectorViewModel : ViewModelBase
    {
        /// <summary>
        /// The current choice; the image, the website visibility and the Select command all depend
        /// on it.
        /// </summary>
        private ISheetMaterial mSelectedMaterial;
        /// <summary>
        /// Stays the same object for the view to bind to; only its single CollectionContainer is
        /// swapped when the filter is rebuilt.
        /// </summary>
        private CompositeCollection mMaterials;
        /// <summary>
        /// A deferred LINQ query over the shared store, so every Count, ElementAt or Contains
        /// re-enumerates the current dictionary values.
        /// </summary>
        private IEnumerable<ISheetMaterial> mSheetMaterials;
        /// <summary>
        /// Debounces filter typing so the list is rebuilt only after input pauses.
        /// </summary>
        private DispatcherTimer mFilterChangedTimer;
        private long mTotalAvailableMaterials;
        private int mSelectedIndex;
        private string mPieceName;
        /// <summary>
        /// Re-entrancy guard for InitializeMaterials; it is true only while a rebuild is running.
        /// </summary>
        private bool mMaterialsInitialized;
        private bool mKeyboardFocusOnList;
        private string mActiveFilter;

        #region Commands

        /// <summary>
        /// Gets the select command.
        /// </summary>
        /// <value>The select command.</value>
        public DelegateCommand<object> SelectCommand
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the cancel command.
        /// </summary>
        /// <value>The cancel command.</value>
        public DelegateCommand<object> CancelCommand
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the material next command.
        /// </summary>
        /// <value>The material next command.</value>
        public DelegateCommand<object> MaterialNextCommand
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the edit command.
        /// </summary>
        /// <value>The edit command.</value>
        public DelegateCommand<object> MaterialEditCommand
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the material previous command.
        /// </summary>
        /// <value>The material previous command.</value>
        public DelegateCommand<object> MaterialPreviousCommand
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the supplier website command.
        /// </summary>
        /// <value>The supplier website command.</value>
        public DelegateCommand<object> MaterialSupplierWebsiteCommand
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the manage materials command.
        /// </summary>
        /// <value>The manage materials command.</value>
        public DelegateCommand<object> ManageMaterialsCommand
        {
            get;
            private set;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the material collection.
        /// </summary>
        /// <value>The material collection.</value>
        public ObservableDictionary<string, ISheetMaterial> MaterialCollection
        {
            get
            {
                // Reads the shared SheetMaterials.Current store, the same store that edits are
                // saved through, not a private copy.
                return SheetMaterials.Current;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [keyboard focus on list].
        /// </summary>
        /// <value><c>true</c> if [keyboard focus on list]; otherwise, <c>false</c>.</value>
        public bool KeyboardFocusOnList
        {
            get
            {
                return mKeyboardFocusOnList;
            }
            set
            {
                // PropertyChanged is raised even when the value does not change, so setting true
                // again still reaches the view after a dialog returns.
                mKeyboardFocusOnList = value;
                OnPropertyChanged("KeyboardFocusOnList");
            }
        }

        /// <summary>
        /// Gets the piece name visibility.
        /// </summary>
        /// <value>The piece name visibility.</value>
        public Visibility PieceNameVisibility
        {
            get
            {
                // A name that is empty or only whitespace collapses the label; for example "  "
                // trims to length 0 and gives Collapsed.
                return (PieceName.Trim().Length == 0) ? Visibility.Collapsed : Visibility.Visible;
            }
        }

        /// <summary>
        /// Gets the name of the piece.
        /// </summary>
        /// <value>The name of the piece.</value>
        public string PieceName
        {
            get
            {
                return mPieceName;
            }
            private set
            {
                if (mPieceName != value)
                {
                    mPieceName = value;
                    OnPropertyChanged("PieceName");
                    // The visibility is derived from the name, so it is notified together with it.
                    OnPropertyChanged("PieceNameVisibility");
                }
            }
        }

        /// <summary>
        /// Gets the total available materials.
        /// </summary>
        /// <value>The total available materials.</value>
        public long TotalAvailableMaterials
        {
            get
            {
                return mTotalAvailableMaterials;
            }
            private set
            {
                // Always raises the change, even for an unchanged count.
                mTotalAvailableMaterials = value;
                OnPropertyChanged("TotalAvailableMaterials");
            }
        }

        /// <summary>
        /// Gets the product website visible.
        /// </summary>
        /// <value>The product website visible.</value>
        public Visibility ProductWebsiteVisible
        {
            get
            {
                if (SelectedMaterial != null)
                {
                    // The link shows only when a material is selected and its website is not blank
                    // after trimming.
                    if (SelectedMaterial.SupplierWebsite.Trim().Length > 0)
                    {
                        return Visibility.Visible;
                    }
                }
                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Gets or sets the selected material.
        /// </summary>
        /// <value>The selected material.</value>
        public ISheetMaterial SelectedMaterial
        {
            get 
            { 
                return mSelectedMaterial; 
            }
            set 
            {
                if (mSelectedMaterial != value)
                {
                    mSelectedMaterial = value;
                    OnPropertyChanged("SelectedMaterial");
                    // The image and the website visibility are computed from the selection, so
                    // they are re-notified here rather than stored.
                    OnPropertyChanged("DisplayImage");
                    OnPropertyChanged("ProductWebsiteVisible");
                    // Lets the Select button re-query its enabled state whenever the selection
                    // changes.
                    SelectCommand.RaiseCanExecuteChanged();
                }
            }
        }

        /// <summary>
        /// Gets the display image.
        /// </summary>
        /// <value>The display image.</value>
        public BitmapSource DisplayImage
        {
            get
            {
                // Any failure, including a null selection during ManageMaterials, yields an empty
                // BitmapImage instead of an exception in the binding.
                try
                {
                    return ImageRepository.Current.GetImage(SelectedMaterial.UID);
                }
                catch (System.Exception ex)
                {
                    return new BitmapImage();
                }
            }
        }

        /// <summary>
        /// Gets the Selected Index.
        /// </summary>
        /// <value>The selected index.</value>
        public int SelectedIndex
        {
            get
            {
                return mSelectedIndex;
            }
            set
            {
                // Index into mSheetMaterials used by next and previous browsing; notified only on
                // a real change.
                if (mSelectedIndex != value)
                {
                    mSelectedIndex = value;
                    OnPropertyChanged("SelectedIndex");
                }
            }
        }

        /// <summary>
        /// Gets the materials.
        /// </summary>
        /// <value>The materials.</value>
        public CompositeCollection Materials
        {
            get
            {
                return mMaterials;
            }
        }

        /// <summary>
        /// Gets or sets the filter text.
        /// </summary>
        /// <value>The filter text.</value>
        public string FilterText
        {
            get
            {
                return mActiveFilter;
            }
            set
            {
                // Stopping and restarting on every change restarts the countdown, so typing "oak"
                // quickly gives one rebuild after the last key rather than three.
                mFilterChangedTimer.Stop();
                mActiveFilter = value;
                OnPropertyChanged("FilterText");
                mFilterChangedTimer.Start();
            }
        }

        #endregion
        #region Functions

        /// <summary>
        /// Apart from the select and website commands, these CanExecute handlers always return true.
        /// </summary>
        private bool SelectCommandCanExecute(object parameter)
        {
            return (SelectedMaterial != null);
        }

        private bool CancelCommandCanExecute(object parameter)
        {
            return true;
        }

        private bool MaterialNextCommandCanExecute(object parameter)
        {
            return true;
        }

        private bool MaterialEditCommandCanExecute(object parameter)
        {
            return true;
        }

        private bool MaterialPreviousCommandCanExecute(object parameter)
        {
            return true;
        }

        private bool ManageMaterialsCommandCanExecute(object parameter)
        {
            return true;
        }

        private bool MaterialSupplierWebsiteCommandCanExecute(object parameter)
        {
            // The website link needs a selection, since its executor reads
            // SelectedMaterial.SupplierWebsite.
            return (SelectedMaterial != null);
        }

        /// <summary>
        /// Opens the full material manager modally, then rebuilds the filtered list and restores
        /// the earlier choice if it survived.
        /// </summary>
        private void ManageMaterialsCommandExecuted(object args)
        {
            var savedMaterial = SelectedMaterial;
            // Clearing the selection first means the view shows no material while the manager
            // edits the store.
            SelectedMaterial = null;
            SheetMaterialsView configMaterialsView = new SheetMaterialsView();
            configMaterialsView.DataContext = new SheetMaterialsViewModel();
            configMaterialsView.ShowDialog();
            // Runs only after ShowDialog returns, so the rebuilt list reflects every change made
            // in the manager.
            InitializeMaterials();

            // Falls back to the first filtered material, or null if the filter now matches
            // nothing, when the saved one was deleted or filtered out.
            SelectedMaterial = (mSheetMaterials.Contains(savedMaterial)) ? savedMaterial : mSheetMaterials.FirstOrDefault();
            // Asks the view to move focus back to the list after the modal window closes.
            KeyboardFocusOnList = true;
        }

        private void SelectCommandExecuted(object args)
        {
            // DialogResult is set before CloseWindow so the result is in place when the close is
            // requested.
            DialogResult = true;
            CloseWindow = true;
        }

        private void CancelCommandExecuted(object args)
        {
            DialogResult = false;
            CloseWindow = true;
        }

        private void MaterialNextCommandExecuted(object args)
        {
            // Advances only while a later item exists; with 5 materials, index 4 satisfies 4 < 4
            // as false and stays put.
            if (SelectedIndex < TotalAvailableMaterials - 1)
            {
                if (mSheetMaterials != null)
                {
                    SelectedIndex = SelectedIndex + 1;
                    // ElementAt re-runs the filter query and walks to the index, so the item comes
                    // from the store's current state.
                    SelectedMaterial = mSheetMaterials.ElementAt(SelectedIndex);
                }
            }
        }

        private void MaterialSupplierWebsiteCommandExecuted(object args)
        {
            // The stored website string goes to Process.Start, which opens it through the shell,
            // normally in the default browser.
            Process.Start(new ProcessStartInfo(SelectedMaterial.SupplierWebsite));
        }

        private void MaterialPreviousCommandExecuted(object args)
        {
            // Index 0 is the floor, so Previous on the first item does nothing.
            if (SelectedIndex > 0)
            {
                if (mSheetMaterials != null)
                {
                    SelectedIndex = SelectedIndex - 1;
                    SelectedMaterial = mSheetMaterials.ElementAt(SelectedIndex);
                }
            }
        }

        /// <summary>
        /// Rebuilds the filtered list, its count and the bound container from the current
        /// FilterText.
        /// </summary>
        private void InitializeMaterials()
        {
            if (!mMaterialsInitialized)
            {
                mMaterialsInitialized = true;

                // Case-insensitive prefix match: the filter "ab" matches "ABS Board" but not
                // "Slab".
                mSheetMaterials = MaterialCollection.Values.Where(m => m.Name.ToLower().StartsWith(FilterText.ToLower()));
                TotalAvailableMaterials = mSheetMaterials.Count();
                // The old container is removed before the new one is added, so the list never
                // shows two copies of the materials.
                Materials.Clear();
                CollectionContainer materials = new CollectionContainer();
                materials.Collection = mSheetMaterials;
                Materials.Add(materials);
                // The guard is reset at the end so later filter changes and manager closes can
                // rebuild again.
                mMaterialsInitialized = false;
            }
        }

        /// <summary>
        /// Edits a clone, so cancelling the editor leaves the stored material untouched; only a
        /// saved edit is applied back.
        /// </summary>
        private void MaterialEditCommandExecuted(object args)
        {
            SheetMaterialView materialViewPlus = new SheetMaterialView();

            //create the model
            var materialViewModel = new SheetMaterialViewModel((SheetMaterial)ObjectMappingService.Clone(SelectedMaterial));
            materialViewPlus.DataContext = materialViewModel;
            materialViewPlus.ShowDialog();

            if (materialViewModel.IsSaved)
            {
                ISheetMaterial sheetMaterial;
                // The stored instance is found by UID; if it is no longer in the store, the edit
                // is dropped and nothing is saved.
                if (MaterialCollection.TryGetValue(materialViewModel.Material.UID, out sheetMaterial))
                {
                    // Hands the edited copy and the stored instance to
                    // ObjectMappingService.Update, keeping the existing object that the list and
                    // the selection already reference.
                    ObjectMappingService.Update(materialViewModel.Material, sheetMaterial);
                    try
                    {
                        // The whole store is saved first; the OptionsSavedEvent, with a null
                        // payload, is published only after the save succeeds.
                        SheetMaterials.Current.Save();
                        ConstantObjects.Instance.EventAgg.GetEvent<OptionsSavedEvent>().Publish(null);
                    }
                    catch (Exception ex)
                    {
                        // A failed save is reported with the exception message, and the edit stays
                        // applied in memory.
                        MessageBoxResult result = MessageBox.Show(LorlaLia.Properties.Resources.ErrorSavingSheetsDash + ex.Message, LorlaLia.Properties.Resources.ErrorSaving, MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }
            }
        }

        private void mFilterChangedTimer_Tick(object sender, EventArgs e)
        {
            // The timer is stopped so each pause in typing gives exactly one rebuild.
            mFilterChangedTimer.Stop();
            InitializeMaterials();
        }

        private bool PassesCriteria(ISheetMaterial material)
        {
            // Uses the same case-insensitive prefix rule as the filter query in
            // InitializeMaterials.
            return material.Name.ToLower().StartsWith(FilterText.ToLower());
        }
        #endregion
    }
}
