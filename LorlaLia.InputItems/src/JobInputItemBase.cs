/*
 * Abstract view-model base for a job input item. Every property setter stores the value and raises
 * a change notification by property name, even when the value is unchanged. The optimization
 * symbol and layout description have private setters, so they change only through
 * UpdateLayoutDetails or ClearLayoutDetails. The optimization details object is created in the
 * constructor and can never be replaced.
 */
using System.Diagnostics;
using LorlaLia.InfraStructure.Xaml;
using LorlaLia.InputItems.Interfaces;
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.InputItems
{
    public abstract class JobInputItemBase : ViewModelBase
    {
        private string _optimizationSymbol;
        private string _optimizationLayoutDescription;
        private string _uID;
        private int _displaySortIndex;
        private string _name;
        private int _quantity;
        private CanRotateOptions _canRotate;
        private string _notes;
        private string _group;
        private string _reportTags;
        /// <summary>
        /// Hidden from debugger variable windows, which show the OptimizationDetails property
        /// instead.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private IJobInputItemOptimizationsDetails _optimizationDetails;
        protected JobInputItemBase()
        {
            // Created here so derived classes and bindings never see a null OptimizationDetails.
            OptimizationDetails = new JobInputItemOptimizationsDetails();
        }

        public string UID
        {
            get { return _uID; }
            set
            {
                _uID = value;
                // No equality check is made, so assigning the current value still notifies
                // listeners; the other setters behave the same way.
                OnPropertyChanged("UID");
            }
        }        
        public int DisplaySortIndex
        {
            get { return _displaySortIndex; }
            set
            {
                _displaySortIndex = value;
                OnPropertyChanged("DisplaySortIndex");
            }
        }
        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                OnPropertyChanged("Name");
            }
        }
        public int Quantity
        {
            get { return _quantity; }
            set
            {
                _quantity = value;
                OnPropertyChanged("Quantity");
            }
        }
        public CanRotateOptions CanRotate
        {
            get { return _canRotate; }
            set
            {
                _canRotate = value;
                OnPropertyChanged("CanRotate");
            }
        }
        public string Notes
        {
            get { return _notes; }
            set
            {
                _notes = value;
                OnPropertyChanged("Notes");
            }
        }
        public string Group
        {
            get { return _group; }
            set
            {
                _group = value;
                OnPropertyChanged("Group");
            }
        }
        public string ReportTags
        {
            get { return _reportTags; }
            set
            {
                _reportTags = value;
                OnPropertyChanged("ReportTags");
            }
        }

        public void ClearLayoutDetails()
        {
            // Resets both values to empty strings, not null, so bound text shows blank.
            UpdateLayoutDetails(string.Empty, string.Empty);
        }

        public void UpdateLayoutDetails(string symbol, string description)
        {
            // The symbol is set before the description, so listeners receive two separate
            // notifications in that order, and for a moment the new symbol sits beside the old
            // description.
            OptimizationSymbol = symbol;
            OptimizationLayoutDescription = description;
        }

        public string OptimizationSymbol
        {
            get { return _optimizationSymbol; }
            private set
            {
                _optimizationSymbol = value;
                OnPropertyChanged("OptimizationSymbol");
            }
        }
        public string OptimizationLayoutDescription
        {
            get { return _optimizationLayoutDescription; }
            private set
            {
                _optimizationLayoutDescription = value;
                OnPropertyChanged("OptimizationLayoutDescription");
            }
        }
        /// <summary>
        /// Raises no change notification, since it is assigned only once in the constructor.
        /// </summary>
        public IJobInputItemOptimizationsDetails OptimizationDetails
        {
            get => _optimizationDetails;
            private set => _optimizationDetails = value;
        }
    }
}
