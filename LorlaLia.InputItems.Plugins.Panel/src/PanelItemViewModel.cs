/*
 * Backs a dialog for editing one panel piece. Its properties read from and write straight into the
 * PanelInputItem passed to the constructor, so every edit lands on that item at once. Changes to
 * size, holes, grooving or material raise property notifications and publish event-aggregator
 * events. The preview and edging child view models, built here with the same item and aggregator,
 * can react to those events, as can any other listener. Commands open material, tag, settings,
 * grooving and holes dialogs and fold their results back into the item. Save records the piece
 * name for auto-complete and sets IsSaved, and both Save and Cancel set CloseWindow.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Infrastructure;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.InfraStructure.Xam.Interfaces.AutoComplete;
using LorlaLia.Classes;
using LorlaLia.InfraStructure.Xaml;
using LorlaLia.Infrastrucutre.Xaml.Interfaces.AutoComplete;
using LorlaLia.Languages.Properties;
using LorlaLia.Materials.Interfaces;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.Settings.Interfaces;
using LorlaLia.EventAggregation;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using MIC = System.ComponentModel.Composition;
using LorlaLia.InputItems.Interfaces;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Presentation.Settings.Interfaces;
using LorlaLia.InputItems.Plugins.Panel.UserControls;

namespace LorlaLia.InputItems.Plugins.Panel
{
    /// <summary>
    /// OnPropertyChanged, FocusNextElement and CloseWindow come from ViewModelBase. Every
    /// notification below names its property as a literal string, so renaming a property means
    /// updating those strings by hand.
    /// </summary>
    public class PanelItemViewModel : ViewModelBase
    {
        #region Private Fields
        readonly PanelInputItem panelInputItem;
        readonly IEventAggregator eventAggregator;
        readonly IAutoCompleteItems autoCompleteItems;
        /// <summary>
        /// The sheet materials by which the piece's MaterialUID is resolved on every read of
        /// PanelMaterial, and which Materials copies.
        /// </summary>
        readonly IMaterials<ISheetMaterial> sheetMaterials;
        readonly IPanelItemViewModelFactory panelItemViewModelFactory;
        /// <summary>
        /// Not injected like the other factories. It is assigned near the end of the constructor,
        /// just before GetReportTags first uses it.
        /// </summary>
        readonly ILineParserFactory lineParserFactory;
        readonly IEdgingMaterialsWithNoneFactory edgingMaterialsWithNoneFactory;
        readonly ISheetMaterialSelectorViewDialogFactory sheetMaterialSelectorViewDialogFactory;
        /// <summary>
        /// The lists behind the rotation and edging combo boxes. They are filled once in the
        /// constructor and never replaced.
        /// </summary>
        readonly ObservableCollection<ComboGraphicItem> pieceRotationOptions = new ObservableCollection<ComboGraphicItem>();
        readonly ObservableCollection<ComboGraphicItem> pieceEdgingOptions = new ObservableCollection<ComboGraphicItem>();
        /// <summary>
        /// The option items are compared by reference in the SelectedPiece setters. Each must be
        /// the same instance that was added to its list, because a new ComboGraphicItem with equal
        /// text would match none of them.
        /// </summary>
        readonly ComboGraphicItem pieceRotationOptionNoRotate = new ComboGraphicItem(Resources.NoRotation, Resources.NoRotationRotationExample);
        readonly ComboGraphicItem pieceRotationOptionRotateRegardlessOfTheGrain = new ComboGraphicItem(Resources.RotateRegardlessofGrain, Resources.RotateRegardlessofGrainRotationExample);
        readonly ComboGraphicItem pieceRotationOptionRotateIfNotGrained = new ComboGraphicItem(Resources.RotateIfNoGrain, Resources.RotateIfNotGrainedRotationExample);
        readonly ComboGraphicItem pieceEdgingOptionIncludeEdgingThickness = new ComboGraphicItem(Resources.IncludeEdgingThickness, Resources.PieceEdgingIncludeImage_ImageName);
        readonly ComboGraphicItem pieceEdgingOptionExcludeEdgingThickness = new ComboGraphicItem(Resources.ExcludeEdgingThickness, Resources.PieceEdgingExcludeImage_ImageName);
        /// <summary>
        /// Filled by GetReportTags from the item's ReportTags text.
        /// </summary>
        readonly ObservableCollection<string> reportTags = new ObservableCollection<string>();
        /// <summary>
        /// Stays null until the constructor's switch picks a match. It remains null if CanRotate
        /// holds a value none of the three cases covers.
        /// </summary>
        ComboGraphicItem selectedPieceRotationOption;
        ComboGraphicItem selectedPieceEdgingOption;
        /// <summary>
        /// Holds the show-edging, show-holes and show-grooving flags that the Show properties read
        /// and write. Those flags belong to this settings object, not to the piece.
        /// </summary>
        readonly IInputItemPanelSettings settingsPanel;
        readonly ILorlaLiaEnvironment lorlaLiaEnvironment;
        readonly IGroovingInputPromptFactory groovingInputPromptFactory;
        readonly IHolesInputPromptFactory holesInputPromptFactory;
        readonly IMaterials<IEdgingMaterial> edgingMaterials;
        /// <summary>
        /// Edging materials plus a none entry. It is not readonly because UpdateNoneMaterial
        /// replaces it after edge-material changes.
        /// </summary>
        IMaterials<IEdgingMaterial> noneMaterials;
        #endregion //Private Members

        #region Constructor
        public PanelItemViewModel(PanelInputItem panelInputItem,
                                  IMaterials<ISheetMaterial> sheetMaterials,
                                  IPanelItemViewModelFactory panelItemViewModelFactory,
                                  ISheetMaterialSelectorViewDialogFactory sheetMaterialSelectorViewDialogFactory, 
                                  IEdgingMaterialsWithNoneFactory edgingMaterialsWithNoneFactory,
                                  IAutoCompleteItems autoCompleteItems,
                                  IInputItemPanelSettings settingsPanel,
                                  ILorlaLiaEnvironment lorlaLiaEnvironment,
                                  IMaterials<IEdgingMaterial> edgingMaterials,
                                  IGroovingInputPromptFactory groovingInputPromptFactory,
                                  IHolesInputPromptFactory holesInputPromptFactory,
                                  IEventAggregator eventAggregator)
        {
            this.groovingInputPromptFactory = groovingInputPromptFactory;
            this.holesInputPromptFactory = holesInputPromptFactory;

            // Shared with both child view models and used by the setters to publish change and
            // revalidate events.
            this.eventAggregator = eventAggregator;
            this.edgingMaterialsWithNoneFactory = edgingMaterialsWithNoneFactory;
            this.edgingMaterials = edgingMaterials;
            // Needs edgingMaterialsWithNoneFactory and edgingMaterials, which are assigned on the
            // two lines above; calling it earlier would read null fields.
            this.noneMaterials = AddNoneMaterial();

            this.lorlaLiaEnvironment = lorlaLiaEnvironment;
            this.settingsPanel = settingsPanel;

            this.sheetMaterials = sheetMaterials;
            this.panelItemViewModelFactory = panelItemViewModelFactory;
            this.sheetMaterialSelectorViewDialogFactory = sheetMaterialSelectorViewDialogFactory;
            // The PanelInputItem property reads this field, so the field must be set before the
            // child view models are created below.
            this.panelInputItem = panelInputItem;
            this.autoCompleteItems = autoCompleteItems;

            // Both children receive the same item and aggregator, so they see the same edits and
            // can subscribe to the events this class publishes.
            PanelItemPreviewViewModel = panelItemViewModelFactory.CreatePanelItemPreviewViewModel(this.PanelInputItem, this.eventAggregator);
            PanelItemEdgingViewModel = panelItemViewModelFactory.CreatePanelItemEdgingViewModel(this.PanelInputItem, this.eventAggregator);

            // The name is recorded before the window is told to close. IsSaved has a private
            // setter and starts false, so only this command makes it true, and a caller reading it
            // after the dialog closes can tell Save from Cancel.
            SaveCommand = new DelegateCommand<object>(parameter =>
                {
                    AddToPieceNameAutoCompleteItems();
                    IsSaved = true;
                    CloseWindow = true;
                },
                                                      parameter => true);
            // Cancel only closes the window. The property setters write into PanelInputItem as
            // values change, so nothing here rolls those edits back.
            CancelCommand = new DelegateCommand<object>(parameter =>
                                                        {
                                                            CloseWindow = true;
                                                        },
                                                        parameter => true);
            ChangeMaterialCommand = new DelegateCommand<object>(parameter =>
                                                                {
                                                                    // The lookup result, whatever TryGetMaterialByUID
                                                                    // returns for the current UID, is passed to the
                                                                    // selector as its starting choice.
                                                                    var sheetMaterial = sheetMaterials.TryGetMaterialByUID(
                                                                                          this.PanelInputItem.
                                                                                            MaterialUID);
                                                                    var materialSelector =
                                                                        sheetMaterialSelectorViewDialogFactory.Create(
                                                                                                                    sheetMaterial,
                                                                                                                    Resources.PieceMaterial);
                                                                    // On a confirmed choice the UID is written to the
                                                                    // item directly rather than through PanelMaterial's
                                                                    // setter. So this block raises its own notifications
                                                                    // for everything derived from the material, then
                                                                    // publishes the revalidate event so input boxes
                                                                    // check their values against the new material.
                                                                    if (materialSelector.DialogResult)
                                                                    {
                                                                        this.PanelInputItem.MaterialUID = materialSelector.SelectedMaterial.UID;
                                                                        OnPropertyChanged("Materials");
                                                                        OnPropertyChanged("PanelMaterial");
                                                                        OnPropertyChanged("MaterialDimensions");
                                                                        OnPropertyChanged("GrainShowAlongLength");
                                                                        OnPropertyChanged("GrainShowAnyDirection");
                                                                        eventAggregator.GetEvent<InputBoxRevalidateEvent>().Publish(this);
                                                                        // Focus moves on only after a confirmed choice,
                                                                        // never after a cancelled dialog.
                                                                        FocusNextElement(null);
                                                                    }
                                                                    else if (PanelMaterial == null)
                                                                    {
                                                                        // A cancelled dialog warns only when the piece still
                                                                        // has no resolvable material. With a material
                                                                        // already set, cancelling leaves it in place without
                                                                        // a message. The returned button is not used.
                                                                        var result = MessageBox.Show(Resources.SheetMaterialNeedsToBeSetIfYouWantToOptimizePieces,
                                                                                                     Resources.NoMaterial,
                                                                                                     MessageBoxButton.OK,
                                                                                                     MessageBoxImage.Warning);
                                                                    }

                                                                },
                                                                parameter => true);
            // Each edge command delegates to the edging child view model, which reads the
            // PanelItemEdgingViewModel property at call time. It then rebuilds the edging list
            // with its none entry and raises EdgingMaterials so combo boxes re-read it.
            ChangeEdgeLength1MaterialCommand = new DelegateCommand<object>(parameter =>
                {
                    PanelItemEdgingViewModel.ChangeEdgeLength1Material(parameter);
                    UpdateNoneMaterial();
                },
                                               parameter => true);

            ChangeEdgeLength2MaterialCommand = new DelegateCommand<object>(parameter =>
            {
                PanelItemEdgingViewModel.ChangeEdgeLength2Material(parameter);
                UpdateNoneMaterial();
            },
                                               parameter => true);
            ChangeEdgeWidth1MaterialCommand = new DelegateCommand<object>(parameter =>
            {
                PanelItemEdgingViewModel.ChangeEdgeWidth1Material(parameter);
                UpdateNoneMaterial();
            },
                                               parameter => true);
            ChangeEdgeWidth2MaterialCommand = new DelegateCommand<object>(parameter =>
                {
                    PanelItemEdgingViewModel.ChangeEdgeWidth2Material(parameter);
                    UpdateNoneMaterial();
                },
                                               parameter => true);
            // A method group, unlike the lambdas around it. The edging view model instance is
            // captured here at construction, so replacing PanelItemEdgingViewModel later does not
            // retarget this command, and no UpdateNoneMaterial call follows it.
            ChangeEdgeMaterialsToNoneCommand = new DelegateCommand<object>(
                PanelItemEdgingViewModel.ChangeEdgeMaterialToNone,
                parameter => true);
            ChangeEdgeMaterialsToEarCommand = new DelegateCommand<object>(parameter =>
                {
                    PanelItemEdgingViewModel.ChangeEdgeMaterialToEar(parameter);
                    UpdateNoneMaterial();
                }, parameter => true);
            // The dialog's return value is discarded. The dialog is given panelInputItem itself,
            // so any change it makes goes straight onto that item.
            ShowPieceAdvancedSettingsCommand = new DelegateCommand<object>(
                parameter => { var item = panelItemViewModelFactory.CreateAdvancedJobItemViewDialog(panelInputItem); },
                parameter => true);
            // The tags dialog works on the item and may change any of its tags. Afterwards every
            // tooltip and indicator derived from the tags is refreshed, including
            // ShowTagIndicatorColumn, which is computed from four of the indicators.
            ShowMaterialTagsCommand = new DelegateCommand<object>(parameter =>
                                                                        {
                                                                            panelItemViewModelFactory.CreateMaterialTagsViewDialog(panelInputItem );
                                                                            OnPropertyChanged("Length1TagTooltip");
                                                                            OnPropertyChanged("Length2TagTooltip");
                                                                            OnPropertyChanged("Width1TagTooltip");
                                                                            OnPropertyChanged("Width2TagTooltip");
                                                                            OnPropertyChanged("MaterialTagTooltip");
                                                                            OnPropertyChanged("ShowLength1TagIndicator");
                                                                            OnPropertyChanged("ShowLength2TagIndicator");
                                                                            OnPropertyChanged("ShowWidth1TagIndicator");
                                                                            OnPropertyChanged("ShowWidth2TagIndicator");
                                                                            OnPropertyChanged("ShowMaterialTagIndicator");
                                                                            OnPropertyChanged("ShowTagIndicatorColumn");
                                                                        },
                parameter => true);
            RemoveAutoCompleteCommand = new DelegateCommand<object>(parameter =>
            {
                // A null parameter is ignored. Otherwise the removal key is the parameter's text
                // in lower case, so "Shelf" is removed as "shelf". The name list is then
                // re-announced so bindings rebuild it.
                if (parameter == null)
                    return;
                var autoCompleteSelected = parameter.ToString();
                autoCompleteItems.Remove(autoCompleteSelected.ToLower());
                OnPropertyChanged("PieceNameAutoCompleteItems");
            },
                                                                    parameter => true);

            // Forwards the command parameter straight to the base class focus helper.
            FocusNextElementCommand = new DelegateCommand<object>(base.FocusNextElement,
                                                                     parameter => true);

            // Created without a canExecute delegate, unlike the other commands here.
            ViewPieceSettingsCommand = new DelegateCommand<object>(parameter =>
            {
                panelItemViewModelFactory.ShowDialog();
            });
            ShowHolesAndGroovingHelpCommand = new DelegateCommand<object>(
                parameter =>
                {
                    // The help link is opened through the shell only when UrlValidator accepts it.
                    // Otherwise the command does nothing and shows no message.
                    if (UrlValidator.IsValidUrl(this.lorlaLiaEnvironment.LinkToHolesAndGroovingExplination))
                    {
                        Process.Start(new ProcessStartInfo(this.lorlaLiaEnvironment.LinkToHolesAndGroovingExplination));
                    }
                },
                parameter => true);
                // Grooving on the length edges is limited by PanelHeight, and on the width edges
                // by PanelWidth. Each command reads the current text, appends the prompt's result
                // through GetStringWithLengthValue and writes it back through the property setter,
                // which publishes that edge's change event.
                AddGroovingLength1Command = new DelegateCommand<object>(
                    parameter => { PanelGroovingLength1 = GetStringWithLengthValue(PanelGroovingLength1, PanelHeight, Resources.GroovingLength1); }, 
                    parameter => true);
                AddGroovingLength2Command = new DelegateCommand<object>(
                    parameter => { PanelGroovingLength2 = GetStringWithLengthValue(PanelGroovingLength2, PanelHeight, Resources.GroovingLength2); }, 
                    parameter => true);
                AddGroovingWidth1Command = new DelegateCommand<object>(
                    parameter =>
                        {
                            PanelGroovingWidth1 = GetStringWithLengthValue(PanelGroovingWidth1, PanelWidth, Resources.GroovingWidth1);
                        },
                    parameter => true);
                AddGroovingWidth2Command = new DelegateCommand<object>(
                    parameter => { PanelGroovingWidth2 = GetStringWithLengthValue(PanelGroovingWidth2, PanelWidth,Resources.GroovingWidth2); },
                    parameter => true);
                // The holes prompt takes no size limit. The result is appended the same way and
                // written back through the setter, which publishes the same per-edge event that
                // grooving on that edge uses.
                AddHolesLength1Command = new DelegateCommand<object>(
                    parameter => { PanelHolesLength1 = GetHolesStringWithLengthValue(PanelHolesLength1, Resources.HolesLength1); }, 
                    parameter => true);
                AddHolesLength2Command = new DelegateCommand<object>(
                    parameter => { PanelHolesLength2 = GetHolesStringWithLengthValue(PanelHolesLength2,Resources.HolesLength2); },
                     parameter => true);
                AddHolesWidth1Command = new DelegateCommand<object>(
                    parameter => { PanelHolesWidth1 = GetHolesStringWithLengthValue(PanelHolesWidth1,Resources.HolesWidth1); },
                    parameter => true);
                AddHolesWidth2Command = new DelegateCommand<object>(
                    parameter => { PanelHolesWidth2 = GetHolesStringWithLengthValue(PanelHolesWidth2,Resources.HolesWidth2); },
                    parameter => true);

            //Set Rotatation Options
            PieceRotationOptions.Add(pieceRotationOptionNoRotate);
            PieceRotationOptions.Add(pieceRotationOptionRotateRegardlessOfTheGrain);
            PieceRotationOptions.Add(pieceRotationOptionRotateIfNotGrained);

            // Maps the stored enum onto the matching option instance. Going through the setter
            // also writes the same CanRotate value back to the item, leaving it unchanged. A value
            // outside these three cases leaves no option selected.
            switch (this.PanelInputItem.CanRotate)
            {
                case CanRotateOptions.No:
                    SelectedPieceRotationOption = pieceRotationOptionNoRotate;
                    break;
                case CanRotateOptions.Yes:
                    SelectedPieceRotationOption = pieceRotationOptionRotateRegardlessOfTheGrain;
                    break;
                case CanRotateOptions.IfNoGrain:
                    SelectedPieceRotationOption = pieceRotationOptionRotateIfNotGrained;
                    break;
            }
            // The order of these Add calls is the order the combo box lists the options in.
            PieceEdgingOptions.Add(pieceEdgingOptionIncludeEdgingThickness);
            PieceEdgingOptions.Add(pieceEdgingOptionExcludeEdgingThickness);
            // The edging choice is a bool on the item: false selects Exclude and true selects
            // Include. The setter again writes the same value back.
            if (!this.PanelInputItem.IncludeEdgingThickness)
                SelectedPieceEdgingOption = pieceEdgingOptionExcludeEdgingThickness;
            else if (this.PanelInputItem.IncludeEdgingThickness)
                SelectedPieceEdgingOption = pieceEdgingOptionIncludeEdgingThickness;

            // Must be created before GetReportTags, which reads it. As a readonly field it can
            // only be assigned in the constructor.
            lineParserFactory = new LineParserFactory();
            GetReportTags();
            // Lets any view already bound at this point re-read the visibility computed from the
            // three settings flags.
            OnPropertyChanged("ShowLengthWidthFieldsVisibility");
        }
        #endregion //Constructor

        #region Public Properties

        public PanelPreviewViewModel PanelItemPreviewViewModel { get; set; }
        public PanelItemEdgingViewModel PanelItemEdgingViewModel { get; set; }
        
        #region ICommands
        public DelegateCommand<object> ShowHolesAndGroovingHelpCommand { get; private set; }
        public DelegateCommand<object> BrowseToProVersionCommand { get; private set; }
        public DelegateCommand<object> ViewPieceSettingsCommand { get; private set; }
        public DelegateCommand<object> SaveCommand { get; private set; }
        public DelegateCommand<object> CancelCommand { get; private set; }
        public DelegateCommand<object> ChangeMaterialCommand { get; private set; }
        public DelegateCommand<object> ChangeEdgeLength1MaterialCommand { get; private set; }
        public DelegateCommand<object> ChangeEdgeLength2MaterialCommand { get; private set; }
        public DelegateCommand<object> ChangeEdgeWidth1MaterialCommand { get; private set; }
        public DelegateCommand<object> ChangeEdgeWidth2MaterialCommand { get; private set; }
        public DelegateCommand<object> ChangeEdgeMaterialsToNoneCommand { get; private set; }
        public DelegateCommand<object> ChangeEdgeMaterialsToEarCommand { get; private set; }
        public DelegateCommand<object> ShowPieceAdvancedSettingsCommand { get; private set; }
        public DelegateCommand<object> ShowMaterialTagsCommand { get; private set; }
        public DelegateCommand<object> RemoveAutoCompleteCommand { get; private set; }
        public DelegateCommand<object> FocusNextElementCommand { get; private set; }
        public DelegateCommand<object> AddGroovingWidth1Command { get; private set; }
        public DelegateCommand<object> AddGroovingWidth2Command { get; private set; }
        public DelegateCommand<object> AddGroovingLength1Command { get; private set; }
        public DelegateCommand<object> AddGroovingLength2Command { get; private set; }
        public DelegateCommand<object> AddHolesLength1Command { get; private set; }
        public DelegateCommand<object> AddHolesLength2Command { get; private set; }
        public DelegateCommand<object> AddHolesWidth1Command { get; private set; }
        public DelegateCommand<object> AddHolesWidth2Command { get; private set; }

        #endregion //ICommands

        /// <summary>
        /// Exposes the injected materials object itself, in its own order. Materials below gives a
        /// sorted copy.
        /// </summary>
        public IEnumerable<ISheetMaterial> PieceSheetMaterials
        {
            get
            {
                return this.sheetMaterials;
            }
        }
        
        /// <summary>
        /// Each read builds a new collection sorted by Name. Raising Materials therefore makes
        /// bindings pick up a freshly sorted list rather than one edited in place.
        /// </summary>
        public ObservableCollection<ISheetMaterial> Materials { get { return new ObservableCollection<ISheetMaterial>(this.sheetMaterials.OrderBy(material => material.Name).ToList()); } }
        /// <summary>
        /// Built from noneMaterials, the list that includes the none entry, and sorted by Name on
        /// every read.
        /// </summary>
        public ObservableCollection<IEdgingMaterial> EdgingMaterials { get { return new ObservableCollection<IEdgingMaterial>(this.noneMaterials.OrderBy(material => material.Name).ToList()); } }

        /// <summary>
        /// When a material resolves, exactly one of this and GrainShowAlongLength is Visible: this
        /// one for a material without grain, the other for a grained one. With no resolvable
        /// material both are Collapsed.
        /// </summary>
        public Visibility GrainShowAnyDirection { get 
        {
            if (PanelMaterial == null)
                return Visibility.Collapsed;
            return !PanelMaterial.HasGrain ? Visibility.Visible : Visibility.Collapsed;
        } }
        public Visibility GrainShowAlongLength { get
        {
            if (PanelMaterial == null)
                return Visibility.Collapsed;
            return PanelMaterial.HasGrain ? Visibility.Visible : Visibility.Collapsed;
        } }

        /// <summary>
        /// Non-public, and backed by the readonly lists filled in the constructor.
        /// </summary>
        ObservableCollection<ComboGraphicItem> PieceRotationOptions { get { return pieceRotationOptions; } }
        ObservableCollection<ComboGraphicItem> PieceEdgingOptions { get { return pieceEdgingOptions; } }


        /// <summary>
        /// Set-only. An equal value returns early with no notification. Otherwise the chosen
        /// instance is mapped back to CanRotate by reference. An instance that is not one of the
        /// three options updates the field and notifies but leaves CanRotate unchanged.
        /// </summary>
        ComboGraphicItem SelectedPieceRotationOption
        {
            set
            {
                if (selectedPieceRotationOption == value)
                    return;
                selectedPieceRotationOption = value;
                OnPropertyChanged("SelectedPieceRotationOption");

                if (selectedPieceRotationOption == pieceRotationOptionNoRotate)
                {
                    this.PanelInputItem.CanRotate = CanRotateOptions.No;
                }
                else if (selectedPieceRotationOption == pieceRotationOptionRotateRegardlessOfTheGrain)
                {
                    this.PanelInputItem.CanRotate = CanRotateOptions.Yes;
                }
                else if (selectedPieceRotationOption == pieceRotationOptionRotateIfNotGrained)
                {
                    this.PanelInputItem.CanRotate = CanRotateOptions.IfNoGrain;
                }
            }
        }


        /// <summary>
        /// Follows the same pattern as the rotation setter, mapping the two option instances onto
        /// IncludeEdgingThickness.
        /// </summary>
        ComboGraphicItem SelectedPieceEdgingOption
        {
            set
            {
                if (selectedPieceEdgingOption == value)
                    return;
                selectedPieceEdgingOption = value;
                OnPropertyChanged("SelectedPieceEdgingOption");
                if (selectedPieceEdgingOption == pieceEdgingOptionExcludeEdgingThickness)
                {
                    this.PanelInputItem.IncludeEdgingThickness = false;
                }
                else if (selectedPieceEdgingOption == pieceEdgingOptionIncludeEdgingThickness)
                {
                    this.PanelInputItem.IncludeEdgingThickness = true;
                }
            }
        }
        /// <summary>
        /// Returns a new list of each entry's Data. Raising PieceNameAutoCompleteItems after
        /// RemoveAutoCompleteCommand therefore hands bindings a fresh snapshot.
        /// </summary>
        public IEnumerable<string> PieceNameAutoCompleteItems
        {
            get { return new List<string>(this.autoCompleteItems.Select(item => item.Data)); }
        }

        public bool IsSaved { get; private set; }

        public PanelInputItem PanelInputItem
        {
            get
            {
                return this.panelInputItem;
            }
        }

        /// <summary>
        /// Each tooltip is the resource label, a colon and the tag, with Resources.None used when
        /// the tag is null or empty. For example, a tag "X" gives the label followed by ": X".
        /// </summary>
        public string MaterialTagTooltip
        {
            get
            {
                var materialTagString = String.IsNullOrEmpty(this.PanelInputItem.MaterialTag) ? Resources.None : this.PanelInputItem.MaterialTag;
                return Resources.MaterialTag + @": " + materialTagString;
            }
        }
        public string Length1TagTooltip
        {
            get
            {
                var Length1TagString = String.IsNullOrEmpty(this.PanelInputItem.EdgingLength1Tag) ? Resources.None : this.PanelInputItem.EdgingLength1Tag;
                return Resources.EdgingLength1Tag + @": " + Length1TagString;
            }
        }
        public string Length2TagTooltip
        {
            get
            {
                var Length2TagString = String.IsNullOrEmpty(this.PanelInputItem.EdgingLength2Tag) ? Resources.None : this.PanelInputItem.EdgingLength2Tag;
                return Resources.EdgingLength2Tag + @": " + Length2TagString;
            }
        }
        public string Width1TagTooltip
        {
            get
            {
                var Width1TagString = String.IsNullOrEmpty(this.PanelInputItem.EdgingWidth1Tag) ? Resources.None : this.PanelInputItem.EdgingWidth1Tag;
                return Resources.EdgingWidth1Tag + @": " + Width1TagString;
            }
        }
        public string Width2TagTooltip
        {
            get
            {
                var Width2TagString = String.IsNullOrEmpty(this.PanelInputItem.EdgingWidth2Tag) ? Resources.None : this.PanelInputItem.EdgingWidth2Tag;
                return Resources.EdgingWidth2Tag + @": " + Width2TagString;
            }
        }
        /// <summary>
        /// Non-public view of the list that GetReportTags fills.
        /// </summary>
        ObservableCollection<string> ReportTags
        {
            get { return reportTags; }
        }
        /// <summary>
        /// Resolves the material by the item's UID on each read instead of caching it, so a UID
        /// changed elsewhere is seen on the next read. A UID the materials cannot resolve gives
        /// null, which MaterialDimensions and the grain properties each handle.
        /// </summary>
        public ISheetMaterial PanelMaterial
        {
            get
            {
                var materialUid = this.PanelInputItem.MaterialUID;
                if (!this.sheetMaterials.CanGetMaterialByUID(materialUid))
                    return null;
                return sheetMaterials.GetMaterialByUID(materialUid);
            }

            set
            {
                // Null is ignored, so a binding cannot clear the material. Setting the same UID
                // returns early, with no notifications and no revalidate event.
                if (value == null)
                    return;
                var materialUid = value.UID;
                if (this.PanelInputItem.MaterialUID == materialUid)
                    return;
                // After the UID is stored, everything derived from the material, including both
                // dimensions, is re-announced before input boxes are told to revalidate.
                this.PanelInputItem.MaterialUID = materialUid;
                OnPropertyChanged("PanelMaterial");
                OnPropertyChanged("MaterialDimensions");
                OnPropertyChanged("GrainShowAlongLength");
                OnPropertyChanged("GrainShowAnyDirection");
                OnPropertyChanged("PanelHeight");
                OnPropertyChanged("PanelWidth");
                eventAggregator.GetEvent<InputBoxRevalidateEvent>().Publish(this);
            }
        }
        public bool IsProVersion
        {
            // Reads the environment's business-edition flag on every call. No notification is
            // raised for it in this class.
            get { return lorlaLiaEnvironment.IsBusinessEditionActive; }
        }
        /// <summary>
        /// There is no equality check, so every set, even to the same value, notifies and publishes
        /// InputPanelWidthChangeEvent. PanelHeight is raised alongside PanelWidth, just as the
        /// PanelHeight setter raises PanelWidth.
        /// </summary>
        public double PanelWidth
        {
            get
            {
                return panelInputItem.Width;
            }
            set
            {
                this.PanelInputItem.Width = value;
                OnPropertyChanged("PanelInputItem");
                OnPropertyChanged("PanelWidth");
                OnPropertyChanged("PanelHeight");
                eventAggregator.GetEvent<InputPanelWidthChangeEvent>().Publish(this);
            }
        }

        /// <summary>
        /// Holes and grooving text on the same edge publish the same event. For example, both
        /// PanelHolesWidth1 and PanelGroovingWidth1 publish InputPanelWidth1ChangeEvent, so the
        /// event type alone does not tell a subscriber which of the two changed.
        /// </summary>
        public string PanelHolesWidth1
        {
            get { return panelInputItem.HolesWidth1; }
            set
            {
                this.PanelInputItem.HolesWidth1 = value;
                OnPropertyChanged("PanelInputItem");
                OnPropertyChanged("PanelHolesWidth1");
                eventAggregator.GetEvent<InputPanelWidth1ChangeEvent>().Publish(this);
            }
        }
        public string PanelHolesWidth2
        {
            get { return panelInputItem.HolesWidth2; }
            set
            {
                this.PanelInputItem.HolesWidth2 = value;
                OnPropertyChanged("PanelInputItem");
                OnPropertyChanged("PanelHolesWidth2");
                eventAggregator.GetEvent<InputPanelWidth2ChangeEvent>().Publish(this);
            }
        }
        public string PanelHolesLength1
        {
            get { return panelInputItem.HolesLength1; }
            set
            {
                this.PanelInputItem.HolesLength1 = value;
                OnPropertyChanged("PanelInputItem");
                OnPropertyChanged("PanelHolesLength1");
                eventAggregator.GetEvent<InputPanelLength1ChangeEvent>().Publish(this);
            }
        }
        public string PanelHolesLength2
        {
            get { return panelInputItem.HolesLength2; }
            set
            {
                this.PanelInputItem.HolesLength2 = value;
                OnPropertyChanged("PanelInputItem");
                OnPropertyChanged("PanelHolesLength2");
                eventAggregator.GetEvent<InputPanelLength2ChangeEvent>().Publish(this);
            }
        }
        public string PanelGroovingWidth1
        {
            get { return panelInputItem.GroovingWidth1; }
            set
            {
                this.PanelInputItem.GroovingWidth1 = value;
                OnPropertyChanged("PanelInputItem");
                OnPropertyChanged("PanelGroovingWidth1");
                eventAggregator.GetEvent<InputPanelWidth1ChangeEvent>().Publish(this);
            }
        }
        public string PanelGroovingWidth2
        {
            get { return panelInputItem.GroovingWidth2; }
            set
            {
                this.PanelInputItem.GroovingWidth2 = value;
                OnPropertyChanged("PanelInputItem");
                OnPropertyChanged("PanelGroovingWidth2");
                eventAggregator.GetEvent<InputPanelWidth2ChangeEvent>().Publish(this);
            }
        }
        /// <summary>
        /// Unlike its siblings, this setter publishes its event before raising the property
        /// notifications. Subscribers that run synchronously therefore act before bindings are
        /// notified.
        /// </summary>
        public string PanelGroovingLength1
        {
            get { return panelInputItem.GroovingLength1; }
            set
            {
                this.PanelInputItem.GroovingLength1 = value;
                eventAggregator.GetEvent<InputPanelLength1ChangeEvent>().Publish(this);
                OnPropertyChanged("PanelInputItem");
                OnPropertyChanged("PanelGroovingLength1");
            }
        }
        public string PanelGroovingLength2
        {
            get { return panelInputItem.GroovingLength2; }
            set
            {
                this.PanelInputItem.GroovingLength2 = value;
                OnPropertyChanged("PanelInputItem");
                OnPropertyChanged("PanelGroovingLength2");
                eventAggregator.GetEvent<InputPanelLength2ChangeEvent>().Publish(this);
            }
        }

        /// <summary>
        /// Height is the extent that limits grooving on the two length edges in the
        /// AddGroovingLength commands.
        /// </summary>
        public double PanelHeight
        {
            get
            {
                return panelInputItem.Height;
            }
            set
            {
                this.PanelInputItem.Height = value;
                OnPropertyChanged("PanelInputItem");
                OnPropertyChanged("PanelHeight");
                OnPropertyChanged("PanelWidth");
                eventAggregator.GetEvent<InputPanelHeightChangeEvent>().Publish(this);
            }
        }

        /// <summary>
        /// Shows "-" when the piece has no resolvable material, and otherwise the material's own
        /// Dimensions text.
        /// </summary>
        public string MaterialDimensions
        {
            get
            {
                if (PanelMaterial == null)
                    return "-";
                return PanelMaterial.Dimensions;
            }
        }
        /// <summary>
        /// The setter refreshes the combined ShowLengthWidthFieldsVisibility as well as this flag.
        /// </summary>
        public bool ShowEdgingFields
        {
            get
            {
                return settingsPanel.PanelShowEdgingFields;
            }
            set
            {
                settingsPanel.PanelShowEdgingFields = value;
                OnPropertyChanged("ShowLengthWidthFieldsVisibility");
                OnPropertyChanged("ShowEdgingFields");
                OnPropertyChanged("ShowLengthWidthFields");
            }
        }
        /// <summary>
        /// True when any of the four edge tags is set. The material tag is not considered, so a
        /// piece with only a material tag shows no indicator column.
        /// </summary>
        public bool ShowTagIndicatorColumn
        {
            get
            {
                return (ShowLength1TagIndicator || ShowWidth1TagIndicator || ShowLength2TagIndicator || ShowWidth2TagIndicator);
            }
        }
        public bool ShowMaterialTagIndicator
        {
            get
            {
                return !String.IsNullOrEmpty(this.PanelInputItem.MaterialTag);
            }
        }
        public bool ShowLength1TagIndicator
        {
            get
            {
                return !String.IsNullOrEmpty(this.PanelInputItem.EdgingLength1Tag);
            }
        }
        public bool ShowLength2TagIndicator
        {
            get
            {
                return !String.IsNullOrEmpty(this.PanelInputItem.EdgingLength2Tag);
            }
        }
        public bool ShowWidth1TagIndicator
        {
            get
            {
                return !String.IsNullOrEmpty(this.PanelInputItem.EdgingWidth1Tag);
            }
        }
        public bool ShowWidth2TagIndicator
        {
            get
            {
                return !String.IsNullOrEmpty(this.PanelInputItem.EdgingWidth2Tag);
            }
        }
        /// <summary>
        /// Also re-announces ShowHolesGroovingFields, which combines this flag with the grooving
        /// one.
        /// </summary>
        public bool ShowHolesFields
        {
            get
            {
                return settingsPanel.PanelShowHolesFields;
            }
            set
            {
                settingsPanel.PanelShowHolesFields = value;
                OnPropertyChanged("ShowLengthWidthFieldsVisibility");
                OnPropertyChanged("ShowHolesFields");
                OnPropertyChanged("ShowLengthWidthFields");
                OnPropertyChanged("ShowHolesGroovingFields");
            }
        }
        /// <summary>
        /// True if either holes or grooving fields are enabled. It is read straight from settings,
        /// so the view updates it only when one of those two setters raises it.
        /// </summary>
        public bool ShowHolesGroovingFields
        {
            get
            {
                return settingsPanel.PanelShowHolesFields || settingsPanel.PanelShowGroovingFields;
            }
        }
        public bool ShowGroovingFields
        {
            get
            {
                return settingsPanel.PanelShowGroovingFields;
            }
            set
            {
                settingsPanel.PanelShowGroovingFields = value;
                OnPropertyChanged("ShowLengthWidthFieldsVisibility");
                OnPropertyChanged("ShowGroovingFields");
                OnPropertyChanged("ShowHolesGroovingFields");
                OnPropertyChanged("ShowLengthWidthFields");
            }
        }
        /// <summary>
        /// Visible when any of the edging, grooving or holes fields are enabled, and Collapsed only
        /// when all three are off.
        /// </summary>
        public Visibility ShowLengthWidthFieldsVisibility
        {
            get
            {
                if (ShowEdgingFields || ShowGroovingFields || ShowHolesFields)
                {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
        }
        #endregion

        #region NonPublic Methods
        /// <summary>
        /// Rebuilds reportTags from the item's ReportTags text by enumerating a parser created with
        /// ',' and '"' as its characters, adding each value it yields in order. The list is cleared
        /// first, so a repeated call does not duplicate entries. It is called once, from the
        /// constructor.
        /// </summary>
        void GetReportTags()
        {
            var parser = lineParserFactory.Create(this.PanelInputItem.ReportTags, ',', '"', true);

            reportTags.Clear();
            foreach (var reportTag in parser)
                reportTags.Add(reportTag);

        }

        /// <summary>
        /// Null or whitespace-only names are skipped, so "   " never enters the list. Any other
        /// name is added as typed, without trimming, so " Door " keeps its spaces.
        /// </summary>
        private void AddToPieceNameAutoCompleteItems()
        {
            if (this.PanelInputItem.Name == null)
                return;
            if (this.PanelInputItem.Name.Trim() == String.Empty)
                return;
            autoCompleteItems.Add(this.PanelInputItem.Name);
        }

        /// <summary>
        /// This is the holes counterpart of GetStringWithLengthValue, with no length limit passed
        /// to the prompt. If the prompt is cancelled, the existing text comes back unchanged.
        /// Otherwise the new hole string is appended after a semicolon, the separator between holes
        /// that the holes parser splits on, or stands alone when the existing text is null or empty.
        /// </summary>
        string GetHolesStringWithLengthValue(string partialOrEmptyResult, string promptMessage)
        {
            var newString = holesInputPromptFactory.ShowDialog(promptMessage);
            if (!newString.IsSaved)
                return partialOrEmptyResult;
            if (String.IsNullOrEmpty(partialOrEmptyResult))
            {
                return newString.HoleString;
            }
            else
            {
                var returnString = partialOrEmptyResult + ";" + newString.HoleString;
                return returnString;
            }
        }
        
        /// <summary>
        /// This shows the grooving prompt, limited to maxLength, and appends its result to the
        /// existing semicolon-separated grooving text, the separator between grooves that the
        /// grooving parser splits on. If the prompt is cancelled, the text comes back unchanged.
        /// Empty or null text is replaced rather than appended to, so there is no leading
        /// semicolon: "" plus "A" gives "A", and "A" plus "B" gives "A;B".
        /// </summary>
        string GetStringWithLengthValue(string partialOrEmptyResult, double maxLength, string promptMessage)
        {
            var newString = groovingInputPromptFactory.ShowDialog(maxLength, promptMessage);
            if (!newString.IsSaved)
                return partialOrEmptyResult;
            if (String.IsNullOrEmpty(partialOrEmptyResult))
            {
                return newString.GroovingString;
            }
            else
            {
                var returnString = partialOrEmptyResult + ";" + newString.GroovingString;
                return returnString;
            }
        }
        /// <summary>
        /// Returns the factory's list built from the injected edging materials plus a none entry.
        /// It is called at construction and again from UpdateNoneMaterial.
        /// </summary>
        IMaterials<IEdgingMaterial> AddNoneMaterial()
        {
            return this.edgingMaterialsWithNoneFactory.AddNoneMaterial(this.edgingMaterials);
        }

        /// <summary>
        /// Rebuilds the list from the injected edging materials rather than patching the old one,
        /// then raises EdgingMaterials so its sorted copy is re-read.
        /// </summary>
        void UpdateNoneMaterial()
        {
            noneMaterials = AddNoneMaterial();
            OnPropertyChanged("EdgingMaterials");
        }
        #endregion
    }
}
