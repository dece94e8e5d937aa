/*
 * Holds an editable copy of the panel-item defaults for one dialog session: minimum piece length
 * and width, the edging choice and the rotation choice. The constructor copies values in from
 * IInputItemPanelSettings, fills the two combo lists and selects the item that matches each stored
 * value. The factory reads the plain properties back after the window closes. The Selected...
 * setters keep each combo choice and its underlying value in step by comparing against fixed item
 * instances by reference. The view model never writes to the settings object itself.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using LorlaLia.Dialog;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Classes;
using LorlaLia.InfraStructure.Xaml;
using LorlaLia.Languages.Properties;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.Services.Interfaces;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Settings.Interfaces.Entity;
using Microsoft.Practices.Prism.Commands;

namespace LorlaLia.Presentation.Settings
{
    public class PanelItemDefaultsViewModel : DialogViewModelBase
    {
        /// <summary>
        /// Both lists are filled once in the constructor and not changed afterwards, so the combo
        /// boxes always show a fixed set.
        /// </summary>
        private readonly ObservableCollection<ComboGraphicItem> _pieceRotationOptions = new ObservableCollection<ComboGraphicItem>();
        private readonly ObservableCollection<ComboGraphicItem> _pieceEdgingOptions = new ObservableCollection<ComboGraphicItem>();

        /// <summary>
        /// These instances act as identity keys: the selection setters match by reference, so
        /// another ComboGraphicItem with the same text and image would map to no rotation or edging
        /// value.
        /// </summary>
        private readonly ComboGraphicItem _noRotationComboGraphicItem = new ComboGraphicItem(Resources.NoRotation, "/LorlaLia.InfraStructure.Xaml;component/LorlaLiaGraphics/NoRotation.png");
        private readonly ComboGraphicItem _rotateRegardlessOfGrainComboGraphicItem = new ComboGraphicItem(Resources.RotateRegardlessofGrain, "/LorlaLia.InfraStructure.Xaml;component/LorlaLiaGraphics/RotateRegardlessOfGrain.png");
        private readonly ComboGraphicItem _rotateIfNoGrainComboGraphicItem = new ComboGraphicItem(Resources.RotateIfNoGrain, "/LorlaLia.InfraStructure.Xaml;component/LorlaLiaGraphics/NoGrain.png");
        
        private readonly ComboGraphicItem _includeEdgeingThicknessComboGraphicItem = new ComboGraphicItem(Resources.IncludeEdgingThickness, "/LorlaLia.InfraStructure.Xaml;component/LorlaLiaGraphics/Edging.png");
        private readonly ComboGraphicItem _excludeEdgeingThicknessComboGraphicItem = new ComboGraphicItem(Resources.ExcludeEdgingThickness, "/LorlaLia.InfraStructure.Xaml;component/LorlaLiaGraphics/NoEdging.png");

        private double _minPieceLength;
        private double _minPieceWidth;
        /// <summary>
        /// 0 means exclude edging thickness and 1 means include it, as mapped in the constructor
        /// and in SelectedPieceEdgingOption.
        /// </summary>
        private int _pieceEdgingType;
        private ComboGraphicItem _selectedPieceEdgingOption;
        private CanRotateOptions _pieceRotationType;
        private ComboGraphicItem _selectedPieceRotationOption;
        private string _saveButtonText;
        /// <summary>
        /// True when the misc settings report a first run; it also decides the close button
        /// caption.
        /// </summary>
        private bool _wizard;
        private readonly IWebBrowserService _webBrowserService;
        private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;

        public PanelItemDefaultsViewModel(IInputItemPanelSettings inputItemPanelSettings, ISettingsMiscWrapper settingsMiscWrapper, IWebBrowserService webBrowserService, ILorlaLiaEnvironment lorlaLiaEnvironment)
        {
            _lorlaLiaEnvironment = lorlaLiaEnvironment;
            _webBrowserService = webBrowserService;

            // Values go through the property setters, so change notifications fire even though no
            // view is attached yet.
            MinPieceLength = inputItemPanelSettings.MinPieceLength;
            MinPieceWidth = inputItemPanelSettings.MinPieceWidth;
            PieceEdgingType = inputItemPanelSettings.PieceEdgingType;
            // The stored setting is an int and is cast to the enum here; the factory casts it back
            // to int when saving.
            PieceRotationType = (CanRotateOptions)inputItemPanelSettings.PieceRotationType;

            Wizard = settingsMiscWrapper.FirstTimeRun;
            // On a first run the button shows the Finish text, otherwise the Close text.
            SaveButtonText = Wizard ? Resources.Finish : Resources.Close;

            // Always executable; it opens the environment's setup-wizard tutorials link through
            // the browser service.
            ViewSetupWizardTutorials = new DelegateCommand<object>(o =>
                {
                    _webBrowserService.OpenWebBrowserTo(_lorlaLiaEnvironment.LinkToSetupWizardTutorials);
                }, o => true);

            FocusNextElementCommand = new DelegateCommand<object>(FocusNextElement, o => true);

            PieceRotationOptions.Add(_noRotationComboGraphicItem);
            PieceRotationOptions.Add(_rotateRegardlessOfGrainComboGraphicItem);
            PieceRotationOptions.Add(_rotateIfNoGrainComboGraphicItem);
            
            // A rotation value outside these three cases leaves SelectedPieceRotationOption null,
            // so the combo box shows no selection. Assigning the selection here also writes the
            // same value back to PieceRotationType, which its setter ignores because it is
            // unchanged.
            switch (PieceRotationType)
            {
                case CanRotateOptions.No:
                    SelectedPieceRotationOption = _noRotationComboGraphicItem;
                    break;
                case CanRotateOptions.Yes:
                    SelectedPieceRotationOption = _rotateRegardlessOfGrainComboGraphicItem;
                    break;
                case CanRotateOptions.IfNoGrain:
                    SelectedPieceRotationOption = _rotateIfNoGrainComboGraphicItem;
                    break;
            }

            PieceEdgingOptions.Add(_includeEdgeingThicknessComboGraphicItem);
            PieceEdgingOptions.Add(_excludeEdgeingThicknessComboGraphicItem);

            // Only 0 and 1 are recognised. A stored value of 2 leaves the edging selection null,
            // PieceEdgingType stays 2, and 2 is saved back unless the user picks an item.
            switch (PieceEdgingType)
            {
                case 0:
                    SelectedPieceEdgingOption = _excludeEdgeingThicknessComboGraphicItem;
                    break;
                case 1:
                    SelectedPieceEdgingOption = _includeEdgeingThicknessComboGraphicItem;
                    break;
            }
        }

        public DelegateCommand<object> ViewSetupWizardTutorials { get; private set; }

        public DelegateCommand<object> FocusNextElementCommand { get; private set; }

	    public ObservableCollection<ComboGraphicItem> PieceRotationOptions
        {
            get { return _pieceRotationOptions; }
        }

        public ObservableCollection<ComboGraphicItem> PieceEdgingOptions
        {
            get { return _pieceEdgingOptions; }
        }

        public ComboGraphicItem SelectedPieceRotationOption
        {
            get { return _selectedPieceRotationOption; }
            set
            {
                // Reference comparison, so choosing the already selected item does nothing.
                if (_selectedPieceRotationOption == value) return;
                _selectedPieceRotationOption = value;

                // Any other value, including null, stores the selection but leaves
                // PieceRotationType as it was.
                if (_selectedPieceRotationOption == _noRotationComboGraphicItem)
                {
                    PieceRotationType = CanRotateOptions.No;
                } 
                else if (_selectedPieceRotationOption == _rotateRegardlessOfGrainComboGraphicItem)
                {
                    PieceRotationType = CanRotateOptions.Yes;
                }
                else if (_selectedPieceRotationOption == _rotateIfNoGrainComboGraphicItem)
                {
                    PieceRotationType = CanRotateOptions.IfNoGrain;
                }

                OnPropertyChanged(@"SelectedPieceRotationOption");
            }
        }

        public void FocusNextElement(object o)
        {
            // Keyboard.FocusedElement may be null or an input element that is not a UIElement; in
            // both cases the command does nothing.
            var element = Keyboard.FocusedElement as UIElement;
            if (element == null) return;

            // Next moves focus to the following element in tab order from the currently focused
            // one.
            var tRequest = new TraversalRequest(FocusNavigationDirection.Next);
            element.MoveFocus(tRequest);
        }

        public ComboGraphicItem SelectedPieceEdgingOption
        {
            get { return _selectedPieceEdgingOption; }
            set
            {
                if (_selectedPieceEdgingOption == value) return;
                _selectedPieceEdgingOption = value;
                OnPropertyChanged(@"SelectedPieceEdgingOption");

                // For example, choosing the Exclude item sets PieceEdgingType to 0, and that
                // setter then raises notifications for both properties.
                if (_selectedPieceEdgingOption == _excludeEdgeingThicknessComboGraphicItem)
                {
                    PieceEdgingType = 0;
                } 
                else if (_selectedPieceEdgingOption == _includeEdgeingThicknessComboGraphicItem)
                {
                    PieceEdgingType = 1;
                }
            }
           
        }

        public int PieceEdgingType
        {
            get { return _pieceEdgingType; }
            set 
            {
                // An unchanged value returns early without raising any notification.
                if (value == _pieceEdgingType) return;
                _pieceEdgingType = value;
                OnPropertyChanged("PieceEdgingType");
                // This setter does not change the selected item, so assigning PieceEdgingType
                // directly leaves the combo selection as it was; only selection-to-value is
                // mapped.
                OnPropertyChanged("SelectedPieceEdgingOption");
            }
        }

        public CanRotateOptions PieceRotationType
        {
            get { return _pieceRotationType; }
            set
            {
                if (value == _pieceRotationType) return;
                _pieceRotationType = value;
                // As with edging, assigning PieceRotationType directly does not move the combo
                // selection.
                OnPropertyChanged("PieceRotationType");
                OnPropertyChanged("SelectedPieceRotationOption");
            }
        }

        public double MinPieceLength
        {
            get { return _minPieceLength; }
            set
            {
                // There is no range or equality check, so every assignment raises PropertyChanged,
                // and zero or negative values are saved back as they are.
                _minPieceLength = value;
                OnPropertyChanged("MinPieceLength");
            }
        }

        public double MinPieceWidth
        {
            get { return _minPieceWidth; }
            set
            {
                _minPieceWidth = value;
                OnPropertyChanged("MinPieceWidth");
            }
        }

        public string SaveButtonText
        {
            // Set once by the constructor from the Wizard flag.
            set
            {
                _saveButtonText = value;
                OnPropertyChanged("SaveButtonText");

            }
            get { return _saveButtonText; }
        }

        public bool Wizard
        {
            get { return _wizard; }
            set
            {
                _wizard = value;
                OnPropertyChanged("Wizard");
            }
        }
    }
}
