/*
 * Backs the first-run industry and company size dialogs: it copies every industry flag, the
 * opt-out flag and the size of business from the settings object, lets the view edit the copies,
 * and writes them back only when SaveCommand runs. Opting out masks every industry flag, because
 * each getter returns false while OptedOut is true, but it does not clear the stored fields, so
 * unticking opt-out brings back the earlier choices. Saving writes the industry flags only when at
 * least one is set or the user opted out, always writes the size of business, and then closes the
 * dialog as OK.
 */
namespace LorlaLia.Presentation.Settings.General
{
    using System.Collections.Generic;
    using Languages.Properties;
    using LorlaLia.Settings.Interfaces.Entity;
    using Microsoft.Practices.Prism.Commands;
    using Dialog;

    public class IndustryTypesViewModel : DialogViewModelBase
    {
        public DelegateCommand<object> SaveCommand
        {
            get { return _saveCommand; }
        }

        private readonly ISettingsIndustryTypes _industryTypes;
        /// <summary>
        /// Raw industry flags as last set; the public getters mask them with OptedOut.
        /// </summary>
        private bool _cabinetMaking;
        private bool _shopFitting;
        private bool _kitchens;
        private bool _manufacturer;
        private bool _cutAndEdgeSupplier;
        private bool _graniteSupplier;
        private bool _glassSupplier;
        private bool _metalFabricator;
        private bool _hobbyist;
        private bool _windowsDoorsFacades; 
        private bool _other;
        private bool _optedOut;
        private string _sizeOfBusiness;
        private readonly DelegateCommand<object> _saveCommand;
        private List<string> _sizeOfBusinessOptions; 

        public IndustryTypesViewModel(ISettingsIndustryTypes industryTypes)
        {
            _industryTypes = industryTypes;
            CabinetMaking = _industryTypes.CabinetMaking;
            ShopFitting = _industryTypes.ShopFitting;
            Kitchens = _industryTypes.Kitchens;
            Manufacturer = _industryTypes.Manufacturer;
            CutAndEdgeSupplier = _industryTypes.CutAndEdgeSupplier;
            GraniteSupplier = _industryTypes.GraniteSupplier;
            GlassSupplier = _industryTypes.GlassSupplier;
            MetalFabricator = _industryTypes.MetalFabricator;
            Hobbyist = _industryTypes.Hobbyist;
            WindowsDoorsFacades = _industryTypes.WindowsDoorsFacades;
            Other = _industryTypes.Other;
            OptedOut = _industryTypes.OptedOut;
            SizeOfBusiness = _industryTypes.SizeOfBusiness;
            // The options are localized resource strings listed from smallest to an explicit
            // decline, and SizeOfBusiness stores the chosen string itself.
            SizeOfBusinessOptions = new List<string>() { Resources.JustMe, Resources.OneToThreeEmployees, Resources.FourToNineEmployees, Resources.TenToNineteenEmployees,
                Resources.TwentyToNinetyNineEmployees,
                Resources.MoreThanOneHundredEmployees,
                Resources.IPreferNotToSay
            };
            // No can-execute check is given, so Save is always enabled, and the case where nothing
            // is chosen is handled inside the save method.
            _saveCommand = new DelegateCommand<object>(ExecuteSaveCommand);
        }

        /// <summary>
        /// Example: with OptedOut true and Kitchens ticked, Kitchens reads false and
        /// IsIndustryTypeSelected is true through OptedOut, so all eleven industry flags are stored
        /// false and OptedOut is stored true. With nothing ticked and no opt-out, the stored
        /// industry flags stay as they were and only SizeOfBusiness is written.
        /// </summary>
        void ExecuteSaveCommand(object obj)
        {
            if (IsIndustryTypeSelected)
            {
                _industryTypes.CabinetMaking = CabinetMaking;
                _industryTypes.CutAndEdgeSupplier = CutAndEdgeSupplier;
                _industryTypes.GlassSupplier = GlassSupplier;
                _industryTypes.GraniteSupplier = GraniteSupplier;
                _industryTypes.Hobbyist = Hobbyist;
                _industryTypes.WindowsDoorsFacades = WindowsDoorsFacades;
                _industryTypes.Kitchens = Kitchens;
                _industryTypes.Manufacturer = Manufacturer;
                _industryTypes.MetalFabricator = MetalFabricator;
                _industryTypes.OptedOut = OptedOut;
                _industryTypes.Other = Other;
                _industryTypes.ShopFitting = ShopFitting;
            }
            // This is written even when the industry block is skipped, so a null or empty
            // SizeOfBusiness replaces any stored size.
            _industryTypes.SizeOfBusiness = SizeOfBusiness;
            DialogOk();
        }

        /// <summary>
        /// Each industry getter returns the raw field only while OptedOut is false, and each setter
        /// stores the raw value, which survives toggling opt-out.
        /// </summary>
        public bool CabinetMaking
        {
            get { return !OptedOut && _cabinetMaking; }
            set
            {
                _cabinetMaking = value; OnPropertyChanged("CabinetMaking");
            }
        }

        public bool ShopFitting
        {
            get { return !OptedOut && _shopFitting; }
            set
            {
                _shopFitting = value; OnPropertyChanged("ShopFitting");
            }
        }

        public bool Kitchens
        {
            get { return !OptedOut && _kitchens; }
            set
            {
                _kitchens = value;
                OnPropertyChanged("Kitchens");
            }
        }

        public bool Manufacturer
        {
            get { return !OptedOut && _manufacturer; }
            set
            {
                _manufacturer = value;
                OnPropertyChanged("Manufacturer");
            }
        }

        public bool CutAndEdgeSupplier
        {
            get { return !OptedOut && _cutAndEdgeSupplier; }
            set
            {
                _cutAndEdgeSupplier = value;
                OnPropertyChanged("CutAndEdgeSupplier");
            }
        }

        public bool GraniteSupplier
        {
            get { return !OptedOut && _graniteSupplier; }
            set
            {
                _graniteSupplier = value;
                OnPropertyChanged("GraniteSupplier");
            }
        }

        public bool GlassSupplier
        {
            get { return !OptedOut && _glassSupplier; }
            set
            {
                _glassSupplier = value;
                OnPropertyChanged("GlassSupplier");
            }
        }

        public bool MetalFabricator
        {
            get { return !OptedOut && _metalFabricator; }
            set
            {
                _metalFabricator = value;
                OnPropertyChanged("MetalFabricator");
            }
        }

        public bool Hobbyist
        {
            get { return !OptedOut && _hobbyist; }
            set
            {
                _hobbyist = value;
                OnPropertyChanged("Hobbyist");
            }
        }

        public bool WindowsDoorsFacades
        {
            get { return !OptedOut && _windowsDoorsFacades; }
            set
            {
                _windowsDoorsFacades = value;
                OnPropertyChanged("WindowsDoorsFacades");
            }
        }

        public bool Other
        {
            get { return !OptedOut && _other; }
            set
            {
                _other = value;
                OnPropertyChanged("Other");
            }
        }

        /// <summary>
        /// Setting this changes what every industry getter returns, since each of them reads
        /// OptedOut.
        /// </summary>
        public bool OptedOut
        {
            get { return _optedOut; }
            set
            {
                _optedOut = value;
                OnPropertyChanged("OptedOut");
                OnPropertyChanged("OptedIn");
                OnPropertyChanged("CabinetMaking");
                OnPropertyChanged("ShopFitting");
                OnPropertyChanged("Kitchens");
                OnPropertyChanged("Manufacturer");
                OnPropertyChanged("CutAndEdgeSupplier");
                OnPropertyChanged("GraniteSupplier");
                OnPropertyChanged("GlassSupplier");
                OnPropertyChanged("MetalFabricator");
                OnPropertyChanged("Hobbyist");
                OnPropertyChanged("WindowsDoorsFacades");
                OnPropertyChanged("Other");
            }
        }

        public string SizeOfBusiness
        {
            get { return _sizeOfBusiness; }
            set
            {
                _sizeOfBusiness = value;
                OnPropertyChanged("SizeOfBusiness");
            }
        }

        public List<string> SizeOfBusinessOptions
        {
            get { return _sizeOfBusinessOptions; }
            set { _sizeOfBusinessOptions = value; }
        }

        /// <summary>
        /// Computed from OptedOut on each read.
        /// </summary>
        public bool OptedIn
        {
            get { return !OptedOut; }
        }

        /// <summary>
        /// True for any non-empty string, including the decline option, because that is a list
        /// entry too.
        /// </summary>
        public bool IsSizeOfBusinessSelected
        {
            get { return !string.IsNullOrEmpty(SizeOfBusiness); }
        }

        /// <summary>
        /// This reads the masked getters, so while OptedOut is true every industry term is false
        /// and only OptedOut can make the result true; opting out therefore counts as an answer.
        /// </summary>
        public bool IsIndustryTypeSelected
        {
            get
            {
                return (CabinetMaking ||
                    ShopFitting ||
                    Kitchens ||
                    Manufacturer ||
                    CutAndEdgeSupplier ||
                    GraniteSupplier ||
                    GlassSupplier ||
                    MetalFabricator ||
                    Hobbyist ||
                    WindowsDoorsFacades ||
                    Other || OptedOut);
            }
        }
    }
}
