/*
 * Backs the sheet-material library screen. Its commands add, edit, duplicate and remove entries in
 * the shared SheetMaterials.Current dictionary, and import or export that dictionary as CSV. Every
 * change is written back by calling Save on the dictionary, and failures are shown in message
 * boxes rather than thrown. Add and Edit open a SheetMaterialView dialog on a
 * SheetMaterialViewModel and act only when its IsSaved is true. SelectedMaterial drives the
 * CanExecute state of the selection-dependent commands, and import and export remember the last
 * folder and file name in Settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Composite.Presentation.Commands;
using System.Windows;
using LorlaLiaDL;
using System.IO;
using LorlaLiaDL.Interfaces;
using LorlaLiaCommon;
using LorlaLiaCommon.Events;
using LorlaLiaSettings;
using LorlaLiaDL.Export.Materials;
using LorlaLiaDL.Import.Materials;
using Microsoft.Practices.Composite.Presentation.Events;
using LorlaLiaCommon.Services;
using System.Windows.Threading;
using LorlaLiaDL.Repositories.Images;
using LorlaLiaCommon.Collections;
using LorlaLia.Forms.Views;

namespace LorlaLia.Forms.ViewModels
{
    public class SheetMaterialsViewModel : ViewModelBase
    {
        #region Fields
        /// <summary>
        /// Holds the current list selection, which is null when nothing is selected.
        /// </summary>
        private LorlaLiaDL.Interfaces.ISheetMaterial _selectedMaterial;

        /// <summary>
        /// Backs KeyboardFocusOnList, which Remove pulses to move keyboard focus back to the list.
        /// </summary>
        private bool _keyboardFocusOnList;
        
        #endregion

        #region Accessors
        
        #region Commands

        private bool ExportCSVFile_CanExecute(object obj)
        {
            return true;
        }

        private bool ImportCSVFile_CanExecute(object obj)
        {
            return true;
        }

        private bool Add_CanExecute(object cmdParam)
        {
            return true;
        }

        /// <summary>
        /// Duplicate, Edit and Remove all act on SelectedMaterial, so they are enabled only while
        /// it is non-null; the SelectedMaterial setter makes the commands query these checks again.
        /// </summary>
        private bool Duplicate_CanExecute(object cmdParam)
        {
            if (SelectedMaterial == null)
                return false;
            else
                return true;
        }

        private bool Edit_CanExecute(object cmdParam)
        {
            if (SelectedMaterial == null)
                return false;
            else
                return true;
        }

        private bool Remove_CanExecute(object cmdParam)
        {
            if (SelectedMaterial == null)
                return false;
            else
                return true;
        }

        private bool Back_CanExecute(object cmdParam)
        {
            return true;
        }

        private void ExportCSVFile(object cmdParam)
        {

            var saveFileDialog1 = new System.Windows.Forms.SaveFileDialog
            {
                Filter = Properties.Resources.CSVFile + "|*.csv*",
                DefaultExt = ".csv",
                InitialDirectory = Settings.LastSheetImportExportPath,
                FileName = Settings.LastSheetImportExportFileName,
                OverwritePrompt = true
            };


            var result = saveFileDialog1.ShowDialog();

            if (result != System.Windows.Forms.DialogResult.OK)
                return;

            // The folder and file name are stored before the export runs, so the dialog reopens at
            // them even if writing fails.
            Settings.LastSheetImportExportPath = Path.GetDirectoryName(saveFileDialog1.FileName);
            Settings.LastSheetImportExportFileName = Path.GetFileName(saveFileDialog1.FileName);

            try
            {
                // The file is written with '"' as the quote character and ',' as the separator.
                var writer = new CsvSheetMaterialsWriter(saveFileDialog1.FileName, true, true, '"', ',');
                var Exporter = new SheetMaterialsExporter(writer);
                Exporter.Export();
            }
            catch (Exception ex)
            {
                // Any exception from creating the writer or exporting is reported here and not
                // rethrown.
                MessageBox.Show(ex.Message, Properties.Resources.ExportError, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void ImportCSVFile(object cmdParam)
        {
            var openFileDialog1 = new System.Windows.Forms.OpenFileDialog
            {
                Filter = Properties.Resources.CSVFile + "|*.csv*",
                DefaultExt = ".csv",
                InitialDirectory = Settings.LastSheetImportExportPath,
                FileName = Settings.LastSheetImportExportFileName,
                Multiselect = false,
                CheckFileExists = true
            };

            var result = openFileDialog1.ShowDialog();

            if (result != System.Windows.Forms.DialogResult.OK)
                return;

            Settings.LastSheetImportExportPath = Path.GetDirectoryName(openFileDialog1.FileName);
            Settings.LastSheetImportExportFileName = Path.GetFileName(openFileDialog1.FileName);

            try
            {
                var source = new CsvSheetMaterialsSource(openFileDialog1.FileName);
                var Importer = new SheetMaterialsImporter(source);
                Importer.Import();
                // Save is reached only if Import did not throw.
                SheetMaterials.Current.Save();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Properties.Resources.ImportError, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void Add(object cmdParam)
        {
            ISheetMaterial newSheetMaterial = new LorlaLiaDL.SheetMaterial();
            // The UID is assigned before the dialog opens, so the dialog works on an object that
            // already has its final key.
            newSheetMaterial.UID = SheetMaterial.NewUID();

            var view = new SheetMaterialView();
            var vm = new SheetMaterialViewModel(newSheetMaterial);
            view.DataContext = vm;
            var result = view.ShowDialog();

            // Unless the dialog's view model reports IsSaved, the new object is dropped and
            // nothing is added.
            if (vm.IsSaved == false)
                return;

            // Materials is SheetMaterials.Current, so this adds to the shared library keyed by
            // UID; if Save then fails, the entry stays in memory.
            Materials.Add(vm.Material.UID, vm.Material);
            try
            {
                SheetMaterials.Current.Save();
            }
            catch (Exception ex)
            {
                MessageBox.Show(Properties.Resources.ErrorSavingSheetsDash + ex.Message, Properties.Resources.ErrorSaving, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void Duplicate(object cmdParam)
        {
            ISheetMaterial dupSheetMaterial = new SheetMaterial();

            dupSheetMaterial = (ISheetMaterial)ObjectMappingService.Clone(SelectedMaterial);
            // The copy gets a fresh UID so it is added under its own key instead of the
            // original's.
            dupSheetMaterial.UID = SheetMaterial.NewUID();

            // Check if name to be saved is already in the library
            // if so add an index number to the end
            bool nameExists = true;
            int i = 0;
            string name = dupSheetMaterial.Name;

            // Tries suffixes from dup1 upwards until no stored name matches case-insensitively;
            // for example, for "Oak", if "Oak - dup1" exists it tries "Oak - dup2" and stops there
            // if that name is free.
            while (nameExists == true)
            {
                i += 1;
                dupSheetMaterial.Name = string.Format(name + " - dup{0}", i);
                nameExists = (SheetMaterials.Current.Values.Where(m => m.Name.ToLower() == dupSheetMaterial.Name.ToLower()).Count() > 0);
            }

            SheetMaterials.Current.Add(dupSheetMaterial.UID, dupSheetMaterial);
            // Selecting the copy goes through the setter, so the list shows it and the command
            // states are checked again.
            SelectedMaterial = dupSheetMaterial;

            try
            {
                SheetMaterials.Current.Save();
            }
            catch (Exception ex)
            {
                MessageBox.Show(Properties.Resources.ErrorSavingSheetsDash + ex.Message, Properties.Resources.ErrorSaving, MessageBoxButton.OK, MessageBoxImage.Error);
            }

        }

        private void Edit(object cmdParam)
        {
            var view = new SheetMaterialView();
            // The dialog works on the object returned by Clone, not on SelectedMaterial itself;
            // changes reach the stored entry only through Update below.
            var material = (SheetMaterial)ObjectMappingService.Clone(SelectedMaterial);
            var vm = new SheetMaterialViewModel(material);
            view.DataContext = vm;
            var result = view.ShowDialog();

            if (vm.IsSaved == true)
            {
                LorlaLiaDL.Interfaces.ISheetMaterial editedMat;

                // The stored entry is looked up by UID; if it is no longer in the library, the
                // edits are dropped without saving.
                if (Materials.TryGetValue(vm.Material.UID, out editedMat))
                {
                    // Update is given the edited material and the stored instance, which stays the
                    // object held in the dictionary.
                    ObjectMappingService.Update(vm.Material, editedMat);
                    try
                    {
                        SheetMaterials.Current.Save();
                        // OptionsSavedEvent is published with a null payload only after Save
                        // succeeds, so subscribers are not told about a failed save.
                        ConstantObjects.Instance.EventAgg.GetEvent<OptionsSavedEvent>().Publish(null);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(Properties.Resources.ErrorSavingSheetsDash + ex.Message, Properties.Resources.ErrorSaving, MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }
            }
        }

        private void Remove(object cmdParam)
        {
            var result = MessageBox.Show(Properties.Resources.AreYouSureYouWantToDelete + SelectedMaterial.Name + "?", Properties.Resources.DeleteMaterial, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No);
            if (result != MessageBoxResult.Yes)
                return;

            try
            {

                // A failure to delete the linked image is reported but does not stop the material
                // from being removed.
                LorlaLiaDL.Repositories.Images.ImageRepository.Current.DeleteImage(SelectedMaterial.UID);
            }
            catch (Exception ex)
            {
                MessageBox.Show(Properties.Resources.ErrorDeletingLinkedImage + ex.Message, Properties.Resources.ImageError, MessageBoxButton.OK, MessageBoxImage.Error, MessageBoxResult.OK);
            }

            // The position is read before removal so the neighbour above can be selected
            // afterwards; for example, removing index 3 asks for index 2, and removing index 0
            // passes -1 to EnsureNumberIsInRange with bounds 0 and Count - 1.
            var selectedIndex = Materials.Keys.ToList().IndexOf(SelectedMaterial.UID);

            Materials.Remove(SelectedMaterial.UID);

            var indexToSelect = LorlaLiaCommon.UsefulFunctions.EnsureNumberIsInRange(selectedIndex - 1, 0, Materials.Keys.Count - 1);

            // Selects the element at the returned index only when it is below the remaining count.
            if (indexToSelect < Materials.Keys.Count)
                SelectedMaterial = Materials.Values.ToList().ElementAt(indexToSelect);

            // manually move the keyboard focus as when removing the last item in a list it moves it off the end of the item.
            KeyboardFocusOnList = true;
            // Setting the flag true and then false raises two change notifications and leaves it
            // false, ready for the next pulse.
            KeyboardFocusOnList = false;

            try
            {
                SheetMaterials.Current.Save();
            }
            catch (Exception ex)
            {
                MessageBox.Show(Properties.Resources.ErrorSavingSheetsDash + ex.Message, Properties.Resources.ErrorSaving, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        #endregion

        public bool KeyboardFocusOnList
        {
            get
            {
                return _keyboardFocusOnList;
            }
            set
            {
                _keyboardFocusOnList = value;
                // Raises PropertyChanged on every set, without comparing against the old value.
                OnPropertyChanged("KeyboardFocusOnList");
            }
        }

        public void Back(object obj)
        {
            // Only sets CloseWindow; it shows no prompt and saves nothing.
            this.CloseWindow = true;
        }

        public LorlaLiaDL.Interfaces.ISheetMaterial SelectedMaterial
        {
            get
            {
                return _selectedMaterial;
            }
            set
            {
                // Only a real change notifies bindings and makes the commands query CanExecute
                // again.
                if (value != _selectedMaterial)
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

        public ObservableDictionary<string, ISheetMaterial> Materials
        {
            get
            {
                // Returns the shared library instance itself, so changes made through it are
                // visible to every other user of SheetMaterials.Current.
                return SheetMaterials.Current;
            }
        }

        #region Commands

        public DelegateCommand<object> AddCommand { get; private set; }
        public DelegateCommand<object> RemoveCommand { get; private set; }
        public DelegateCommand<object> EditCommand { get; private set; }
        public DelegateCommand<object> DuplicateCommand { get; private set; }
        public DelegateCommand<object> BackCommand { get; private set; }
        public DelegateCommand<object> ImportCSVCommand { get; private set; }
        public DelegateCommand<object> ExportCSVCommand { get; private set; }

        #endregion Commands

        #endregion
    }
}
