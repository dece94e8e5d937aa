/*
 * Backs the edging-materials screen. Every command reads and writes the shared
 * EdgingMaterials.Current collection, which is exposed as Materials, and saves it after each
 * change. Add and Edit open a modal EdgingMaterialView over an EdgingMaterialViewModel, and they
 * change the collection only when that view model reports IsSaved. Duplicate and Remove act on
 * SelectedMaterial, whose setter re-queries the commands' can-execute state. CSV import and export
 * go through reader/writer and importer/exporter classes, with the last folder and file name kept
 * in Settings. Save and import/export failures are shown in a message box and never rethrown.
 */
using System;
using System.Linq;
using System.Windows;
using LorlaLiaCommon;
using LorlaLiaCommon.Events;
using LorlaLiaCommon.Services;
using LorlaLiaDL;
using LorlaLiaDL.Interfaces;
using LorlaLiaDL.Export.Materials;
using LorlaLiaDL.Import.Materials;
using Microsoft.Practices.Composite.Presentation.Commands;
using Microsoft.Practices.Composite.Presentation.Events;
using LorlaLia.Properties;
using LorlaLiaSettings;
using MessageBox = System.Windows.MessageBox;
using SaveFileDialog = System.Windows.Forms.SaveFileDialog;
using OpenFileDialog = System.Windows.Forms.OpenFileDialog;
using DialogResult = System.Windows.Forms.DialogResult;
using LorlaLia.Forms.Views;
using System.Windows.Forms;
using LorlaLiaDL.Repositories.Images;
using LorlaLiaCommon.Collections;

namespace LorlaLia.Forms.ViewModels
{
    public class EdgingMaterialsViewModel : ViewModelBase
    {
        /// <summary>
        /// Current selection in the list. Edit, Remove and Duplicate all act on it, so it must be
        /// non-null for them, which CanEdit, CanRemove and CanDuplicate check.
        /// </summary>
        private IEdgingMaterial _selectedMaterial;
        private bool _keyboardFocusOnList;

        public DelegateCommand<object> AddCommand { get; private set; }
        public DelegateCommand<object> RemoveCommand { get; private set; }
        public DelegateCommand<object> EditCommand { get; private set; }
        public DelegateCommand<object> BackCommand { get; private set; }
        public DelegateCommand<object> DuplicateCommand { get; private set; }
        public DelegateCommand<object> ImportCSVCommand { get; private set; }
        public DelegateCommand<object> ExportCSVCommand { get; private set; }

        /// <summary>
        /// Pulsed by RemoveMaterial (true, then false) so that a bound view gets a change
        /// notification it can use to put focus back on the list. The setter raises
        /// OnPropertyChanged on every assignment, even when the value is unchanged.
        /// </summary>
        public bool KeyboardFocusOnList
        {
            get { return _keyboardFocusOnList; }
            set { _keyboardFocusOnList = value; OnPropertyChanged("KeyboardFocusOnList"); }
        }

        public IEdgingMaterial SelectedMaterial
        {
            get
            {
                return _selectedMaterial;
            }
            set
            {
                // Notifications fire only on a real change. The commands are re-queried because
                // Edit, Remove and Duplicate need a non-null selection.
                if (_selectedMaterial != value)
                {
                    _selectedMaterial = value;
                    OnPropertyChanged("SelectedMaterial");

                    AddCommand.RaiseCanExecuteChanged();
                    RemoveCommand.RaiseCanExecuteChanged();
                    EditCommand.RaiseCanExecuteChanged();
                    DuplicateCommand.RaiseCanExecuteChanged();
                }
            }
        }

        public ObservableDictionary<string, IEdgingMaterial> Materials
        {
            get
            {
                // Returns the shared store itself, not a copy. Materials.Add here and
                // EdgingMaterials.Current.Add elsewhere change the same collection that Save
                // writes.
                return EdgingMaterials.Current;
            }
        }

        //////////////////////////////////////////////////////////////////////////
        // Commands Can Execute Changes
        //////////////////////////////////////////////////////////////////////////

        private bool CanAdd(object obj)
        {
            return true;
        }

        private bool CanImportCSV(object obj)
        {
            return true;
        }

        private bool CanExportCSV(object obj)
        {
            return true;
        }

        private bool CanEdit(object obj)
        {
            return SelectedMaterial != null;
        }

        private bool CanRemove(object obj)
        {
            return SelectedMaterial != null;
        }

        private bool CanDuplicate(object obj)
        {
            return SelectedMaterial != null;
        }

        private bool CanBack(object obj)
        {
            return true;
        }

        //////////////////////////////////////////////////////////////////////////
        // Commands Execution
        //////////////////////////////////////////////////////////////////////////

        private void DuplicateMaterial(object obj)
        {
            IEdgingMaterial en = new EdgingMaterial();

            // Deep copy through ObjectMappingService, then a fresh UID so the copy becomes its own
            // dictionary entry instead of colliding with the source's key.
            en = (IEdgingMaterial)ObjectMappingService.Clone(SelectedMaterial);
            en.UID = EdgingMaterial.NewUID();

            var append = true;
            var i = 0;
            // The base name is captured once so suffixes don't pile up. For "Oak" the loop tries
            // "Oak Copy 1", then "Oak Copy 2" if that name already exists, and stops at the first
            // free name. Names are compared lower-cased, so an existing "oak copy 1" also counts
            // as taken.
            var copyText = en.Name;
            while (append)
            {
                i++;
                en.Name = copyText + string.Format(" Copy {0}", i);
                append = (from m in EdgingMaterials.Current.Values where m.Name.ToLower() == en.Name.ToLower() select m).Count() > 0;
            }

            EdgingMaterials.Current.Add(en.UID, en);

            // Selecting the copy also re-evaluates the commands through the SelectedMaterial
            // setter.
            SelectedMaterial = en;

            // If saving fails, the copy stays in the in-memory list and only the error is shown.
            try
            {
                EdgingMaterials.Current.Save();
            }
            catch (Exception error)
            {
                MessageBoxResult result =
                MessageBox.Show(
                    Resources.ErrorSavingEdgingDash + error.Message, Resources.ErrorSaving,
                                    MessageBoxButton.OK,
                                    MessageBoxImage.Error,
                                    /* Default Action */ MessageBoxResult.OK);
            }
        }

        private void AddNewMaterial(object obj)
        {
            var m = new EdgingMaterial();
            // The UID is assigned before the dialog opens. If the user doesn't save, the material
            // is discarded and nothing is added or saved.
            m.UID = EdgingMaterial.NewUID();
            var view = new EdgingMaterialView();
            var viewModel = new EdgingMaterialViewModel(m);
            view.DataContext = viewModel;
            view.ShowDialog();

            // if the edging material closes and the view model result is set to saved
            // then we need to add it to the list of materials
            if (viewModel.IsSaved)
            {
                // add the new material to the available materials
                Materials.Add(viewModel.Material.UID, viewModel.Material);

                try
                {
                    EdgingMaterials.Current.Save();
                }
                catch (Exception error)
                {
                    MessageBoxResult result =
                    MessageBox.Show(
                        Resources.ErrorSavingEdgingDash + error.Message, Resources.ErrorSaving,
                                        MessageBoxButton.OK,
                                        MessageBoxImage.Error,
                                        /* Default Action */ MessageBoxResult.OK);
                }
            }
        }

        /// <summary>
        /// Edits a clone, so cancelling leaves the listed material untouched. On save, the clone's
        /// values are copied onto the stored instance found by UID rather than replacing it, so
        /// every binding to that object refreshes. If the UID is no longer in the collection,
        /// nothing is changed or saved.
        /// </summary>
        private void EditMaterial(object obj)
        {
            // create a copy of the edging material for editing
            EdgingMaterial mClone = (EdgingMaterial)ObjectMappingService.Clone(SelectedMaterial);

            // create a new view and new view model for the edgin material selected
            var view = new EdgingMaterialView();
            var viewModel = new EdgingMaterialViewModel(mClone);
            view.DataContext = viewModel;

            // display the edging material view
            bool? result = view.ShowDialog();

            // if they clicked save and were successful -> then update the material
            if (viewModel.IsSaved == true)
            {
                IEdgingMaterial mi;
                if (Materials.TryGetValue(viewModel.Material.UID, out mi))
                {
                    // update the edging material that is bound in the binding list
                    // from the view models copy -> so all data in this and anywhere else
                    // bound will update
                    ObjectMappingService.Update(viewModel.Material, mi);
                    try
                    {
                        EdgingMaterials.Current.Save();
                        // Published only after a successful save, so listeners hear about the new
                        // values only once they are persisted.
                        ConstantObjects.Instance.EventAgg.GetEvent<OptionsSavedEvent>().Publish(null);
                    }
                    catch (Exception error)
                    {
                        MessageBoxResult mResult =
                        MessageBox.Show(
                            Resources.ErrorSavingEdgingDash + error.Message, Resources.ErrorSaving,
                                            MessageBoxButton.OK,
                                            MessageBoxImage.Error,
                                            /* Default Action */ MessageBoxResult.OK);
                    }
                }
            }
        }

        private void RemoveMaterial(object obj)
        {
            MessageBoxResult result =
                MessageBox.Show(
                    Resources.AreYouSureYouWantToDelete + SelectedMaterial.Name + "?", Resources.DeleteMaterial,
                                    MessageBoxButton.YesNo,
                                    MessageBoxImage.Question,
                                    /* Default Action */ MessageBoxResult.No);

            // Any answer but Yes leaves the material in place.
            if (result != MessageBoxResult.Yes) return;

            // A failed image delete is reported but doesn't stop the material itself from being
            // removed.
            try
            {
                // try to delete the image if any
                ImageRepository.Current.DeleteImage(SelectedMaterial.UID);
            }
            catch (Exception error2)
            {
                MessageBox.Show(Resources.ErrorDeletingLinkedImage + error2.Message,
                    Resources.ImageError, MessageBoxButton.OK, MessageBoxImage.Error,
                    /* Default Action */ MessageBoxResult.OK);
            }

            // The position is taken before removal so that a neighbour can be selected afterwards:
            // the item just before the removed one, bounded by 0 and the new last index. Removing
            // the 4th of 5 (idx 3) selects the new index 2; removing the first (idx 0) gives -1,
            // which is bounded to 0 and selects the new first item.
            int idx = Materials.Keys.ToList().IndexOf(SelectedMaterial.UID);

            Materials.Remove(SelectedMaterial.UID);

            var selIndex = UsefulFunctions.EnsureNumberIsInRange(idx - 1, 0, Materials.Keys.Count - 1);

            if (selIndex < Materials.Keys.Count)
            {
                SelectedMaterial = Materials.Values.ToList().ElementAt(selIndex);
            }
            else
            {
                SelectedMaterial = null;
            }

            // Setting true and then false raises two notifications. This lets the view return
            // focus to the list while leaving the flag cleared for the next removal.
            KeyboardFocusOnList = true;
            KeyboardFocusOnList = false;

            try
            {
                EdgingMaterials.Current.Save();
            }
            catch (Exception error)
            {
                MessageBoxResult mResult =
                MessageBox.Show(
                    Resources.ErrorSavingEdgingDash + error.Message, Resources.ErrorSaving,
                                    MessageBoxButton.OK,
                                    MessageBoxImage.Error,
                                    /* Default Action */ MessageBoxResult.OK);
            }
        }

        public void Back(object obj)
        {
            // Setting CloseWindow asks the hosting window to close. Nothing is saved here because
            // each command has already saved its own change.
            CloseWindow = true;
        }

        private void ExportCSV(object obj)
        {
            var dlg = new SaveFileDialog
            {
                Filter = "CSV files (.csv)|*.csv",
                DefaultExt = ".csv",
                InitialDirectory = Settings.LastEdgingImportExportPath,
                FileName = Settings.LastEdgingImportExportFileName,
                OverwritePrompt = true
            };

            if (dlg.ShowDialog() != DialogResult.OK)
                return;

            // The chosen file name and folder are stored before exporting, so the next dialog
            // opens there even if the export fails.
            Settings.LastEdgingImportExportFileName = System.IO.Path.GetFileName(dlg.FileName);
            Settings.LastEdgingImportExportPath = System.IO.Path.GetDirectoryName(dlg.FileName);

            try
            {
                // Writes with '"' as the quote character and ',' as the field separator. Only the
                // writer is handed to the exporter.
                var writer = new CsvEdgingMaterialsWriter(dlg.FileName, true, true, '"', ',');
                var exporter = new EdgingMaterialsExporter(writer);
                exporter.Export();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resources.ExportError, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void ImportCSV(object obj)
        {
            var dlg = new OpenFileDialog
            {
                Filter = "CSV files (.csv)|*.csv",
                DefaultExt = ".csv",
                InitialDirectory = Settings.LastEdgingImportExportPath,
                FileName = Settings.LastEdgingImportExportFileName,
                Multiselect = false,
                CheckFileExists = true
            };

            if (dlg.ShowDialog() != DialogResult.OK)
                return;

            Settings.LastEdgingImportExportFileName = System.IO.Path.GetFileName(dlg.FileName);
            Settings.LastEdgingImportExportPath = System.IO.Path.GetDirectoryName(dlg.FileName);

            try
            {
                // Save runs only if Import returns without throwing. Any failure while reading,
                // importing or saving is shown as an import error.
                var dataSource = new CsvEdgingMaterialsSource(dlg.FileName);
                var importer = new EdgingMaterialsImporter(dataSource);
                importer.Import();
                EdgingMaterials.Current.Save();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resources.ImportError, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
    }
}
