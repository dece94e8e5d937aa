/*
 * Backs a modal dialog that edits one piece, held in a readonly field and also exposed as Piece.
 * Every setter and command writes straight into that piece, so the dialog and the piece share
 * state rather than working on a copy. Material names, the sheet material and grain visibility are
 * looked up from the piece's UIDs in SheetMaterials and EdgingMaterials on every read, so after
 * any UID change the matching property names must be raised for the view to refresh. Report tags
 * live in a local observable collection and reach the piece as one comma-joined string only when
 * Save runs, while Cancel just sets CloseWindow and leaves earlier writes to the piece as they
 * are. The material pickers and the tag input open as nested modal windows, and their view models
 * are read after ShowDialog returns.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using Microsoft.Practices.Composite.Events;
using Microsoft.Practices.Composite.Presentation.Commands;
using LorlaLiaCommon.Parsers.CSV;
using LorlaLiaDL;
using LorlaLiaDL.Interfaces;
using LorlaLia.Classes;
using System;
using LorlaLia.Forms.Views;
using LorlaLia.Models;
using LorlaLia.EventAgregator;
using System.Linq;



namespace LorlaLia.Forms.ViewModels
{
    public class PieceViewModel : ViewModelBase
    {
        #region Fields
        /// <summary>
        /// The piece under edit; setters, radio buttons and commands all write into this one
        /// instance, and the Piece property returns the same reference.
        /// </summary>
        private readonly IPiece _PieceDTO;
        /// <summary>
        /// Used to publish InputBoxRevalidateEvent, with this view model as the payload, each time
        /// the sheet material UID changes.
        /// </summary>
        private IEventAggregator eventAggregator;
        private ComboGraphicItem _selectedPieceRotationOption;
        private ComboGraphicItem _selectedPieceEdgingOption;
        /// <summary>
        /// Backing flag for CloseAdvancedSettingsWindow; ClosePieceAdvancedSettings sets it to true
        /// and then straight back to false.
        /// </summary>
        private bool _closeAdvancedSettingsWindow;
        /// <summary>
        /// Set to true only by Save, so it tells a saved close from a cancelled one, because Save
        /// and Cancel both set CloseWindow.
        /// </summary>
        private bool isSaved;
        private ObservableCollection<ComboGraphicItem> _pieceRotationOptions;
        private ObservableCollection<ComboGraphicItem> _pieceEdgingOptions;
        /// <summary>
        /// The three rotation items and the two edging items are matched by reference in the
        /// selected-option setters, so a selection only reaches the piece when it is one of these
        /// same instances.
        /// </summary>
        private ComboGraphicItem _canNotRotateItem;
        private ComboGraphicItem _canRotateItem;
        private ComboGraphicItem _sameAsSheetItem;
        private ComboGraphicItem _includeEdgingThicknessYesItem;
        private ComboGraphicItem _includeEdgingThicknessNoItem;
        /// <summary>
        /// Local copy of the tags, filled from the piece's string by UpdateReportTags and joined
        /// back into it by UpdateReportTagInDTO.
        /// </summary>
        private ObservableCollection<string> _ReportTags;
        #endregion

        #region Properties

        #region Button Commands
        /// <summary>
        /// Each command pairs with a CanExecute method below, and every one of those returns true,
        /// so the buttons are always enabled.
        /// </summary>
        public DelegateCommand<object> SaveCommand { get; private set; }
        public DelegateCommand<object> CancelCommand { get; private set; }
        public DelegateCommand<object> ChangeMaterialCommand { get; private set; }
        public DelegateCommand<object> ChangeEdgeLength1MaterialCommand { get; private set; }
        public DelegateCommand<object> ChangeEdgeLength2MaterialCommand { get; private set; }
        public DelegateCommand<object> ChangeEdgeWidth1MaterialCommand { get; private set; }
        public DelegateCommand<object> ChangeEdgeWidth2MaterialCommand { get; private set; }
        public DelegateCommand<object> ChangeEdgeMaterialsToNoneCommand { get; private set; }
        public DelegateCommand<object> ChangeEdgeMaterialsToEARCommand { get; private set; }
        public DelegateCommand<object> ShowPieceAdvancedSettingsCommand { get; private set; }
        public DelegateCommand<object> ClosePieceAdvancedSettingsCommand { get; private set; }
        public DelegateCommand<object> RemoveAutoCompleteCommand { get; private set; }
        public DelegateCommand<object> AddReportTagCommand { get; private set; }
        public DelegateCommand<object> RemoveReportTagCommand { get; private set; }
        public DelegateCommand<object> FocusNextElementCommand { get; private set; }
        #endregion
        #region Derived Properties
        /// <summary>
        /// Decides whether or not to show any direction grain options related items
        /// </summary>
        public Visibility GrainShowAnyDirection
        {
            // With no material found, this and GrainShowAlongLength are both Collapsed; with a
            // material, exactly one of them is Visible, chosen by HasGrain.
            get
            {
                //if the sheet has no grain show the 'selection any direction' option
                if (Material != null && !Material.HasGrain)
                    return Visibility.Visible;
                return Visibility.Collapsed;
            }
        }
        /// <summary>
        /// Decides whether or not to show along length grain options related items
        /// </summary>
        public Visibility GrainShowAlongLength
        {
            get
            {
                //if sheet has grain show the 'grain along length' option
                if (Material != null && Material.HasGrain)
                    return Visibility.Visible;
                return Visibility.Collapsed;
            }
        }
        #endregion


        #region Combobox options
        /// <summary>
        /// Read-only collections for the combo boxes; the user's choice comes back through the
        /// SelectedPiece...Option setters, not through these.
        /// </summary>
        public ObservableCollection<ComboGraphicItem> PieceRotationOptions { get { return _pieceRotationOptions; } }
        public ObservableCollection<ComboGraphicItem> PieceEdgingOptions { get { return _pieceEdgingOptions; } }
        #endregion

        #region SelectedItemsForComboBoxes
        public ComboGraphicItem SelectedPieceRotationOption
        {
            get { return _selectedPieceRotationOption; }
            set
            {
                // Returning early on the same item avoids a needless notification and a repeat
                // write when the view sets the current selection again.
                if (_selectedPieceRotationOption == value)
                    return;
                _selectedPieceRotationOption = value;
                OnPropertyChanged("SelectedPieceRotationOption");
                // Matched by reference: an item that is none of the three, null included, updates
                // the selection but leaves Piece.CanRotate unchanged.
                if (_selectedPieceRotationOption == _canNotRotateItem)
                    Piece.CanRotate = CanRotateOptions.NoRotation;
                else if (_selectedPieceRotationOption == _canRotateItem)
                    Piece.CanRotate = CanRotateOptions.AnyDirection;
                else if (_selectedPieceRotationOption == _sameAsSheetItem)
                    Piece.CanRotate = CanRotateOptions.SameAsSheet;
            }
        }



        public ComboGraphicItem SelectedPieceEdgingOption
        {
            get { return _selectedPieceEdgingOption; }
            set
            {
                if (_selectedPieceEdgingOption == value)
                    return;
                _selectedPieceEdgingOption = value;
                OnPropertyChanged("SelectedPieceEdgingOption");
                // Same pattern as rotation: only the Yes or No item writes to the piece, and any
                // other value changes only the selection.
                if (_selectedPieceEdgingOption == _includeEdgingThicknessNoItem)
                    Piece.IncludeEdgingThickness = false;
                else if (_selectedPieceEdgingOption == _includeEdgingThicknessYesItem)
                    Piece.IncludeEdgingThickness = true;
            }
        }
        #endregion


        /// <summary>
        /// Gets the Piece name Auto Complete items
        /// </summary>
        public List<string> PieceNameAutoCompleteItems
        {
            get
            {
                // Builds a new list on every read from the Data of each PieceNameAutoCompletes
                // value, so raising this property name is enough to make the view pick up
                // additions or removals.
                return new List<string>(Array.ConvertAll<IAutoCompleteItem,string>(AutoCompleteItems.PieceNameAutoCompletes.Values.ToArray(), x => x.Data));
            }
        }

        /// <summary>
        /// Gets or sets a value if this was saved.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this was saved; otherwise, <c>false</c>.
        /// </value>
        public bool IsSaved
        {
            // Plain field access with no change notification; it is meant to be read once the
            // dialog has closed.
            get { return isSaved; }
            set { isSaved = value; }
        }

        /// <summary>
        /// Gets the Piece.
        /// </summary>
        /// <value>The Piece.</value>
        public IPiece Piece
        {
            get { return _PieceDTO; }
        }

        /// <summary>
        /// Gets the Report Tags for this piece
        /// </summary>
        public ObservableCollection<string> ReportTags
        {
            get { return _ReportTags; }
        }

        public string MaterialName
        {
            // Resolved from the current MaterialUID on every read and never cached, so it is stale
            // in the view until the property name is raised.
            get { return SheetMaterials.Current.GetMaterialNameByUID(_PieceDTO.MaterialUID); }
        }
        public string MaterialDimensions
        {
            // Reads Dimensions from the material looked up through Material.
            get { var material = Material; return material != null ? material.Dimensions : string.Empty; }
        }
        public ISheetMaterial Material
        {
            // Looked up again on each read; the grain properties treat a null result as no
            // material.
            get { return SheetMaterials.Current.GetMaterialByUID(_PieceDTO.MaterialUID); }
        }
        public string EdgeLength1MaterialName
        {
            // Each edge name maps one of the four edge UIDs to a name through EdgingMaterials; the
            // four getters differ only in which UID they read.
            get { return EdgingMaterials.Current.GetMaterialNameByUID(_PieceDTO.EdgeLength1MaterialUID); }
        }
        public string EdgeLength2MaterialName
        {
            get { return EdgingMaterials.Current.GetMaterialNameByUID(_PieceDTO.EdgeLength2MaterialUID); }
        }
        public string EdgeWidth1MaterialName
        {
            get { return EdgingMaterials.Current.GetMaterialNameByUID(_PieceDTO.EdgeWidth1MaterialUID); }
        }
        public string EdgeWidth2MaterialName
        {
            get { return EdgingMaterials.Current.GetMaterialNameByUID(_PieceDTO.EdgeWidth2MaterialUID); }
        }

        #region Radio buttons
        /// <summary>
        /// bool if can be rotated
        /// </summary>
        public bool CanRotateYes
        {
            get
            {
                // The three rotation getters all derive from the single CanRotate value, so at
                // most one of them is true at a time.
                return Piece.CanRotate == CanRotateOptions.AnyDirection;
            }

            set
            {
                // A value of false is ignored, because a WPF radio group writes false to the
                // button being unchecked; only the checked button writes, and all three names are
                // raised so the others redraw.
                if (value)
                {
                    Piece.CanRotate = CanRotateOptions.AnyDirection;
                    OnPropertyChanged("CanRotateYes");
                    OnPropertyChanged("CanRotateNo");
                    OnPropertyChanged("CanRotateSameAsSheet");

                }
            }
        }

        /// <summary>
        /// bool if cannot be rotated
        /// </summary>
        public bool CanRotateNo
        {
            get
            {
                return Piece.CanRotate == CanRotateOptions.NoRotation;
            }
            set
            {
                if (value)
                {
                    // Same pattern as CanRotateYes: write only on true, then raise all three
                    // rotation radio properties.
                    Piece.CanRotate = CanRotateOptions.NoRotation;
                    OnPropertyChanged("CanRotateYes");
                    OnPropertyChanged("CanRotateNo");
                    OnPropertyChanged("CanRotateSameAsSheet");
                }
                  
            }
          
        }

        public bool CanRotateSameAsSheet
        {
            get
            {
                return Piece.CanRotate == CanRotateOptions.SameAsSheet;
            }
            set
            {
                if (value)
                {
                    // Same pattern: a true value selects SameAsSheet, and all three rotation radio
                    // names are raised.
                    Piece.CanRotate = CanRotateOptions.SameAsSheet;
                    OnPropertyChanged("CanRotateYes");
                    OnPropertyChanged("CanRotateNo");
                    OnPropertyChanged("CanRotateSameAsSheet");

                }

            }
        }

        /// <summary>
        /// bool if include edging thickness
        /// </summary>
        public bool IncludeEdgingThicknessYes
        {
            get
            {
                return Piece.IncludeEdgingThickness;
            }

            set
            {
                // Only a true value writes, setting IncludeEdgingThickness to true; unchecking the
                // button changes nothing.
                if (value)
                {
                    Piece.IncludeEdgingThickness = value;
                    OnPropertyChanged("IncludeEdgingThicknessYes");
                }
            }
        }

        /// <summary>
        /// bool if not include edgining thickness
        /// </summary>
        public bool IncludeEdgingThicknessNo
        {
            get
            {
                return !Piece.IncludeEdgingThickness;
            }
            set
            {
                if (value)
                {
                    // Writes the inverse, so checking this button with value true sets
                    // IncludeEdgingThickness to false.
                    Piece.IncludeEdgingThickness = !value;
                    OnPropertyChanged("IncludeEdgingThicknessNo");
                }
            }
        }
        #endregion

        /// <summary>
		/// Gets/sets the boolean for closing the advanced Settings window
		/// </summary>
		public bool CloseAdvancedSettingsWindow
        {
            get { return _closeAdvancedSettingsWindow; }
            set
            {
                // There is no equality check, so every assignment raises a change, even when the
                // value is the same; ClosePieceAdvancedSettings relies on this.
                _closeAdvancedSettingsWindow = value;
                OnPropertyChanged("CloseAdvancedSettingsWindow");
            }
        }

        #endregion

        #region Button Actions
        /// <summary>
        /// All CanExecute handlers below return true unconditionally; a command would only disable
        /// if its handler were changed.
        /// </summary>
        bool CanExecuteItemChanged(object obj)
        {
            return true;
        }
        bool CanExecuteChangeMaterial(object obj)
        {
            return true;
        }
        bool CanExecuteChangeEdgeLength1Material(object obj)
        {
            return true;
        }
        bool CanExecuteChangeEdgeLength2Material(object obj)
        {
            return true;
        }
        bool CanExecuteChangeEdgeWidth1Material(object obj)
        {
            return true;
        }
        bool CanExecuteChangeEdgeWidth2Material(object obj)
        {
            return true;
        }
        bool CanExecuteChangeEdgeMaterialsToNone(object obj)
        {
            return true;
        }
        bool CanExecuteChangeEdgeMaterialsToEAR(object obj)
        {
            return true;
        }
        bool CanExecuteSave(object obj)
        {
            return true;
        }
        bool CanExecuteCancel(object obj)
        {
            return true;
        }
        bool CanExecuteShowPieceAdvancedSettings(object obj)
        {
            return true;
        }
        bool CanExecuteClosePieceAdvancedSetings(object obj)
        {
            return true;
        }
        bool CanExecuteAddReportTag(object obj)
        {
            return true;
        }
        bool CanExecuteRemoveReportTag(object obj)
        {
            return true;
        }
        bool CanExecuteFocusNextElement(object obj)
        {
            return true;
        }
        /// <summary>
        /// Updates the local report tag collection from the string in the dto.
        /// </summary>
        private void UpdateReportTags()
        {
            // Splits the piece's stored tag string with comma as the separator and the double
            // quote as the quote character.
            LineParser lineParser = new LineParser(_PieceDTO.ReportTags, ',', '"', true);

            // Clearing first makes repeated calls replace the collection instead of appending
            // duplicates.
            _ReportTags.Clear();
            foreach (var item in lineParser)
            {
                _ReportTags.Add(item);
            }
        }

        /// <summary>
        /// Updates the dto report tag from the collection of the view model
        /// </summary>
        private void UpdateReportTagInDTO()
        {
            // Joins the tags with a trailing comma after each one, e.g. tags A and B give "A,B,"
            // here.
            var str = "";
            foreach (var reportTag in ReportTags)
            {
                str = str + reportTag + ",";
            }

            // Trimming commas from both ends turns "A,B," into "A,B"; with no tags the result is
            // an empty string.
            Piece.ReportTags = str.Trim(new char[] { ',' });
        }
        /// <summary>
        /// Removes the auto complete item if it is chosen to do so.
        /// </summary>
        /// <param name="obj">The obj.</param>
        private void RemoveAutoComplete(object obj)
        {
            // A null command parameter is ignored.
            if (obj == null)
            {
                return;
            }
            string key = obj.ToString();

            // Removes the entry whose key is the lower-cased parameter text; raising the list
            // property makes the view rebuild it from the getter.
            bool b = AutoCompleteItems.PieceNameAutoCompletes.Remove(key.ToLower());
            OnPropertyChanged("PieceNameAutoCompleteItems");
        }

        /// <summary>
        /// Adds the report tag.
        /// </summary>
        /// <param name="obj">The obj.</param>
        private void AddReportTag(object obj)
        {
            // Opens the tag input as a modal window; the code after ShowDialog runs only once it
            // has closed.
            var reportTagInputViewModel = new ReportTagInputViewModel();
            var view = new ReportTagInputView();

            view.DataContext = reportTagInputViewModel;
            view.ShowDialog();

            // A tag is added only when the input dialog reports DialogResult true.
            if (reportTagInputViewModel.DialogResult)
            {
                // Contains uses ordinary string equality, so an exact duplicate is skipped but a
                // tag that differs only in letter case is added.
                if (!ReportTags.Contains(reportTagInputViewModel.ReportTag))
                {
                    ReportTags.Add(reportTagInputViewModel.ReportTag);
                }
            }
        }

        /// <summary>
        /// Removes the report tag.
        /// </summary>
        /// <param name="obj">The obj.</param>
        private void RemoveReportTag(object obj)
        {
            // A null parameter is ignored; otherwise the first tag equal to the parameter's text
            // is removed, and a tag that isn't in the collection leaves it unchanged.
            if (obj == null) return;

            var reportTagText = obj.ToString();



            var b = ReportTags.Remove(reportTagText);

        }

        /// <summary>
        /// Focuses the next element.
        /// Must be run before the button is clicked or a dialog closed or there is no current focused element.
        /// </summary>
        /// <param name="obj">The obj.</param>
        private void FocusNextElement(object obj)
        {

            // The keyboard focus may be null or an element that isn't a UIElement, and then
            // nothing moves.
            var uiElement = Keyboard.FocusedElement as UIElement;
            if (uiElement != null)
            {
                // Next follows the window's tab order from the focused element.
                var nextOrPrev = new TraversalRequest(FocusNavigationDirection.Next);

                bool b = uiElement.MoveFocus(nextOrPrev);
            }

        }

        /// <summary>
        /// Saves the specified obj.
        /// </summary>
        /// <param name="obj">The obj.</param>
        private void Save(object obj)
        {
            // A name that is empty or only whitespace is not added to the suggestions; any other
            // name is added as typed, not trimmed.
            if (Piece.Name.Trim() != "")//as long as there is something entered attempt to add it to the autocomplete entries
                AutoCompleteItems.PieceNameAutoCompletes.Add(Piece.Name);
            // Tags are written to the piece only here, so tags added or removed before a Cancel
            // never reach Piece.ReportTags.
            UpdateReportTagInDTO();
            // IsSaved is set before CloseWindow, so it already holds true when the window closes.
            IsSaved = true;
            CloseWindow = true;

        }

        /// <summary>
        /// Cancels this edit.
        /// </summary>
        /// <param name="obj">The obj.</param>
        private void Cancel(object obj)
        {
            CloseWindow = true;
        }

        /// <summary>
        /// Changes the material.
        /// </summary>
        /// <param name="obj">The obj.</param>
        private void ChangeMaterial(object obj)
        {
            // With no sheet materials, the CommonInputPieceMethods helper supplies the material;
            // otherwise the selector dialog is shown.
            if (SheetMaterials.Current.Count == 0)
            {
                var selectedMaterial = CommonInputPieceMethods.Instance.PieceSheetMaterialCheckForSheetMaterials();
                if (selectedMaterial == null) //There are no materials so send back a blank material
                {
                    // The warning appears only while the piece still has the blank or
                    // please-select material; a piece with a real material keeps it silently.
                    if (Piece.Material == SheetMaterial.BlankMaterial || Piece.Material == SheetMaterial.PleaseSelectMaterial)
                    {
                        MessageBox.Show(LorlaLia.Properties.Resources.YouNeedAtLeastOneSheetMaterial,
                                       LorlaLia.Properties.Resources.NoMaterial,
                                       MessageBoxButton.OK, MessageBoxImage.Warning);
                    }
                    return;
                }
                // The MaterialUID change affects the name, the material, both grain visibilities
                // and the dimensions, so all five are raised before the revalidate event is
                // published.
                _PieceDTO.MaterialUID = selectedMaterial.UID;
                OnPropertyChanged("MaterialName");
                OnPropertyChanged("Material");
                OnPropertyChanged("GrainShowAlongLength");
                OnPropertyChanged("GrainShowAnyDirection");
                OnPropertyChanged("MaterialDimensions");
                eventAggregator.GetEvent<InputBoxRevalidateEvent>().Publish(this);
                FocusNextElement(null);
            }
            else
            {
                ISheetMaterial selectedMaterial;
                // If the current UID isn't found, TryGetValue leaves selectedMaterial null and the
                // selector opens with no preselection.
                SheetMaterials.Current.TryGetValue(Piece.MaterialUID, out selectedMaterial);
                var materialInputViewModel = new SheetMaterialSelectorViewModel(selectedMaterial, LorlaLia.Properties.Resources.PieceMaterial);
                var materialListView = new MaterialSelectorView();
                materialListView.DataContext = materialInputViewModel;
                materialListView.ShowDialog();
                // Only a confirmed dialog changes the UID; the updates that follow match the
                // empty-catalogue branch.
                if (materialInputViewModel.DialogResult)
                {
                    Piece.MaterialUID = materialInputViewModel.SelectedMaterial.UID;
                    OnPropertyChanged("MaterialName");
                    OnPropertyChanged("Material");
                    OnPropertyChanged("GrainShowAlongLength");
                    OnPropertyChanged("GrainShowAnyDirection");
                    OnPropertyChanged("MaterialDimensions");
                    eventAggregator.GetEvent<InputBoxRevalidateEvent>().Publish(this);
                    FocusNextElement(null);
                }
                else
                {
                    // A cancelled picker shows a warning only while the piece still has no real
                    // material.
                    if (Piece.Material == SheetMaterial.BlankMaterial || Piece.Material == SheetMaterial.PleaseSelectMaterial)
                    {
                        MessageBoxResult result = MessageBox.Show(LorlaLia.Properties.Resources.SheetMaterialNeedsToBeSetIfYouWantToOptimizePieces, LorlaLia.Properties.Resources.NoMaterial, MessageBoxButton.OK, MessageBoxImage.Warning);
                    }
                }
            }
        }

        /// <summary>
        /// Changes the Edge Length 1 material.
        /// </summary>
        /// <param name="obj">The obj.</param>
        private void ChangeEdgeLength1Material(object obj)
        {
            // Same two-path pattern as ChangeMaterial, but here a null result from the helper
            // always shows the warning, whatever the edge already holds.
            if (EdgingMaterials.Current.Count == 0)
            {
                var selectedMaterial = CommonInputPieceMethods.Instance.PieceEdgingMaterialCheckForEdgingMaterials();
                if (selectedMaterial == null) //There are no materials so send back a blank material
                {
                    MessageBoxResult result = MessageBox.Show(LorlaLia.Properties.Resources.YouNeedAtLeastOneEdgingMaterial, LorlaLia.Properties.Resources.NoMaterial, MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
                Piece.EdgeLength1MaterialUID = selectedMaterial.UID;
                OnPropertyChanged("EdgeLength1MaterialName");
                OnPropertyChanged("EdgeLength1MaterialName");
                FocusNextElement(null);
            }
            else
            {
                // GetEdgingMaterialModel shows the selector modally and returns its view model, so
                // DialogResult is already final when it is checked here.
                var edgingMaterialInputViewModel = GetEdgingMaterialModel(Piece.EdgeLength1MaterialUID, LorlaLia.Properties.Resources.EdgingLength1);
                if (edgingMaterialInputViewModel.DialogResult)
                {
                    Piece.EdgeLength1MaterialUID = edgingMaterialInputViewModel.SelectedMaterial.UID;
                    OnPropertyChanged("EdgeLength1MaterialName");
                    FocusNextElement(null);
                }
            }
        }

        /// <summary>
        /// Changes the Edge Length 2 material.
        /// </summary>
        /// <param name="obj">The obj.</param>
        private void ChangeEdgeLength2Material(object obj)
        {
            // Same flow as ChangeEdgeLength1Material, for the second length edge and its resource
            // title.
            if (EdgingMaterials.Current.Count == 0)
            {
                var selectedMaterial = CommonInputPieceMethods.Instance.PieceEdgingMaterialCheckForEdgingMaterials();
                if (selectedMaterial == null) //There are no materials so send back a blank material
                {
                    MessageBoxResult result = MessageBox.Show(LorlaLia.Properties.Resources.YouNeedAtLeastOneEdgingMaterial, LorlaLia.Properties.Resources.NoMaterial, MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
                Piece.EdgeLength2MaterialUID = selectedMaterial.UID;
                OnPropertyChanged("EdgeLength2MaterialName");
                FocusNextElement(null);
            }
            else
            {
                var edgingMaterialInputViewModel = GetEdgingMaterialModel(Piece.EdgeLength2MaterialUID, LorlaLia.Properties.Resources.EdgingLength2);
                if (edgingMaterialInputViewModel.DialogResult)
                {
                    Piece.EdgeLength2MaterialUID = edgingMaterialInputViewModel.SelectedMaterial.UID;
                    OnPropertyChanged("EdgeLength2MaterialName");
                    FocusNextElement(null);
                }
            }
        }
        /// <summary>
        /// Changes the Edge Width 1 material.
        /// </summary>
        /// <param name="obj">The obj.</param>
        private void ChangeEdgeWidth1Material(object obj)
        {
            // Same flow as the length edges, for the first width edge.
            if (EdgingMaterials.Current.Count == 0)
            {
                var selectedMaterial = CommonInputPieceMethods.Instance.PieceEdgingMaterialCheckForEdgingMaterials();
                if (selectedMaterial == null) //There are no materials so send back a blank material
                {
                    MessageBoxResult result = MessageBox.Show(LorlaLia.Properties.Resources.YouNeedAtLeastOneEdgingMaterial, LorlaLia.Properties.Resources.NoMaterial, MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
                Piece.EdgeWidth1MaterialUID = selectedMaterial.UID;
                OnPropertyChanged("EdgeWidth1MaterialName");
                FocusNextElement(null);
            }
            else
            {
                var edgingMaterialInputViewModel = GetEdgingMaterialModel(Piece.EdgeWidth1MaterialUID, LorlaLia.Properties.Resources.EdgingWidth1);
                if (edgingMaterialInputViewModel.DialogResult)
                {
                    Piece.EdgeWidth1MaterialUID = edgingMaterialInputViewModel.SelectedMaterial.UID;
                    OnPropertyChanged("EdgeWidth1MaterialName");
                    FocusNextElement(null);

                }
            }

        }

        /// <summary>
        /// Changes the Edge Width 2 material.
        /// </summary>
        /// <param name="obj">The obj.</param>
        private void ChangeEdgeWidth2Material(object obj)
        {
            // Same flow, for the second width edge.
            if (EdgingMaterials.Current.Count == 0)
            {
                var selectedMaterial = CommonInputPieceMethods.Instance.PieceEdgingMaterialCheckForEdgingMaterials();
                if (selectedMaterial == null) //There are no materials so send back a blank material
                {
                    MessageBoxResult result = MessageBox.Show(LorlaLia.Properties.Resources.YouNeedAtLeastOneEdgingMaterial, LorlaLia.Properties.Resources.NoMaterial, MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
                Piece.EdgeWidth2MaterialUID = selectedMaterial.UID;
                OnPropertyChanged("EdgeWidth2MaterialName");
                FocusNextElement(null);
            }
            else
            {
                var edgingMaterialInputViewModel = GetEdgingMaterialModel(Piece.EdgeWidth2MaterialUID, LorlaLia.Properties.Resources.EdgingWidth2);
                if (edgingMaterialInputViewModel.DialogResult)
                {
                    Piece.EdgeWidth2MaterialUID = edgingMaterialInputViewModel.SelectedMaterial.UID;
                    OnPropertyChanged("EdgeWidth2MaterialName");
                    FocusNextElement(null);

                }
            }
        }
        /// <summary>
        /// Changes the Edge Materials to None.
        /// </summary>
        /// <param name="obj">The obj.</param>
        private void ChangeEdgeMaterialsToNone(object obj)
        {
            // Sets all four edges to the none material's UID without a dialog, then raises all
            // four edge names.
            Piece.EdgeWidth2MaterialUID = EdgingMaterial.NoneMaterial.UID;
            Piece.EdgeWidth1MaterialUID = EdgingMaterial.NoneMaterial.UID;
            Piece.EdgeLength1MaterialUID = EdgingMaterial.NoneMaterial.UID;
            Piece.EdgeLength2MaterialUID = EdgingMaterial.NoneMaterial.UID;

            OnPropertyChanged("EdgeWidth2MaterialName");
            OnPropertyChanged("EdgeWidth1MaterialName");
            OnPropertyChanged("EdgeLength2MaterialName");
            OnPropertyChanged("EdgeLength1MaterialName");
        }

        /// <summary>
        /// Changes the all materials to the selected Edging Material.
        /// </summary>
        /// <param name="obj">The obj.</param>
        private void ChangeEdgeMaterialsToEAR(object obj)
        {

            // Applies one chosen edging material to all four edges, through the same
            // empty-catalogue or selector paths as the single-edge commands.
            if (EdgingMaterials.Current.Count == 0)
            {
                var selectedMaterial = CommonInputPieceMethods.Instance.PieceEdgingMaterialCheckForEdgingMaterials();
                if (selectedMaterial == null) //There are no materials so send back a blank material
                {
                    MessageBoxResult result = MessageBox.Show(LorlaLia.Properties.Resources.YouNeedAtLeastOneEdgingMaterial, LorlaLia.Properties.Resources.NoMaterial, MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
                Piece.EdgeWidth2MaterialUID = selectedMaterial.UID;
                Piece.EdgeWidth1MaterialUID = selectedMaterial.UID;
                Piece.EdgeLength1MaterialUID = selectedMaterial.UID;
                Piece.EdgeLength2MaterialUID = selectedMaterial.UID;

                OnPropertyChanged("EdgeWidth2MaterialName");
                OnPropertyChanged("EdgeWidth1MaterialName");
                OnPropertyChanged("EdgeLength2MaterialName");
                OnPropertyChanged("EdgeLength1MaterialName");
            }
            else
            {
                // The selector opens preset to the second width edge's current material, since one
                // choice is applied to every edge.
                var edgingMaterialInputViewModel = GetEdgingMaterialModel(Piece.EdgeWidth2MaterialUID, LorlaLia.Properties.Resources.EdgingMaterialAll);
                if (edgingMaterialInputViewModel.DialogResult)
                {
                    Piece.EdgeWidth2MaterialUID = edgingMaterialInputViewModel.SelectedMaterial.UID;
                    Piece.EdgeWidth1MaterialUID = edgingMaterialInputViewModel.SelectedMaterial.UID;
                    Piece.EdgeLength1MaterialUID = edgingMaterialInputViewModel.SelectedMaterial.UID;
                    Piece.EdgeLength2MaterialUID = edgingMaterialInputViewModel.SelectedMaterial.UID;

                    OnPropertyChanged("EdgeWidth2MaterialName");
                    OnPropertyChanged("EdgeWidth1MaterialName");
                    OnPropertyChanged("EdgeLength2MaterialName");
                    OnPropertyChanged("EdgeLength1MaterialName");
                }
            }


        }
        /// <summary>
        /// Shows the advanced settings for the Piece.
        /// </summary>
        /// <param name="obj">The obj.</param>
        private void ShowPieceAdvancedSettings(object obj)
        {
            // The advanced view gets this same view model as its DataContext, so its bindings edit
            // the same piece; ShowDialog blocks until it closes.
            var sheetAdvancedView = new PieceAdvancedView();
            sheetAdvancedView.DataContext = this;
            sheetAdvancedView.ShowDialog();
        }
        /// <summary>
        /// Closes the advanced settings for the Piece.
        /// </summary>
        /// <param name="obj">The obj.</param>
        private void ClosePieceAdvancedSettings(object obj)
        {
            // Setting true raises a change that the advanced view can react to by closing, and
            // setting it straight back to false means the property reads false again before the
            // window is next opened.
            CloseAdvancedSettingsWindow = true;
            CloseAdvancedSettingsWindow = false; //reset
        }
        #endregion

        #region Helper methods

        /// <summary>
        /// Gets the edging material model.
        /// </summary>
        /// <param name="materialUid">The material uid.</param>
        /// <param name="title">The title.</param>
        /// <returns>The hopefully filled out edging material model.</returns>
        private EdgingMaterialSelectorViewModel GetEdgingMaterialModel(string materialUid, string title)
        {
            // Leaves selectedMaterial null when the UID is not in the edging catalogue, and the
            // selector then starts without a preselection.
            IEdgingMaterial selectedMaterial;
            EdgingMaterials.Current.TryGetValue(materialUid, out selectedMaterial);
            var materialInputViewModel = new EdgingMaterialSelectorViewModel(selectedMaterial, title);

            var materialListView = new MaterialSelectorView();
            if (EdgingMaterials.Current.TryGetValue(materialUid, out selectedMaterial))
            {
                materialInputViewModel.SelectedMaterial = selectedMaterial;
            }

            materialListView.DataContext = materialInputViewModel;
            // Blocks until the selector closes; callers read DialogResult and SelectedMaterial
            // from the returned view model.
            materialListView.ShowDialog();
            return materialInputViewModel;
        }

        #endregion
    }
}
