/*
 * Backs the panel-size dialog. It builds a list of existing sizes with duplicates removed, taken
 * from all items or only the selected items, and rebuilds it whenever ReplaceAll, FilterByName or
 * FilterByTag changes. The two filter flags live on the shared input-item settings, not on this
 * view model. Two sizes count as the same when length and width match, and also name or tag when
 * the matching filter is on. The Update and Cancel commands close the dialog through DialogOk and
 * DialogCancel on the base class.
 */
using System.Collections.Generic;
using Microsoft.Practices.Prism.Commands;
using System.Linq;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.InputItems.Interfaces;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Dialog;

namespace LorlaLia.MassAction.ChangeAllMaterials
{
    public class PanelSizeMassChangeViewModel : DialogViewModelBase
    {
        private readonly IEnumerable<IJobInputItem> _allItems;
        private readonly IEnumerable<IJobInputItem> _selectedItems;
        /// <summary>
        /// Stays null until the constructor sets ReplaceAll; NoReplacementsAvailable would fail
        /// before that.
        /// </summary>
        private ICollection<ISizeReplacementWrapper> _replacementSizes;
        private readonly ISettingsInputItems _settingsInputItems;
        private readonly IAvailableInputItemPlugins _availableInputItemPlugins;
        private bool _replaceAll;

        public PanelSizeMassChangeViewModel(IEnumerable<IJobInputItem> allItems, IEnumerable<IJobInputItem> selectedItems, IAvailableInputItemPlugins availableInputItemPlugins, ISettingsInputItems settingsInputItems, string header)
        {
            _settingsInputItems = settingsInputItems;
            _availableInputItemPlugins = availableInputItemPlugins;
            // Both commands can always run; no validation blocks Update.
            UpdateCommand = new DelegateCommand<object>(OnDialogOk, _ => true);
            CancelCommand = new DelegateCommand<object>(_ => DialogCancel(), _ => true);
            _allItems = allItems;
            _selectedItems = selectedItems;
            Header = header;
            // Must come last, because the ReplaceAll setter loads sizes using the items, plugins
            // and settings assigned above. With zero or one selected item all items are scanned;
            // with three selected, ReplaceAll is false and only those three are scanned.
            ReplaceAll = _selectedItems.Count() <= 1;
        }


        public DelegateCommand<object> UpdateCommand { get; }

        public DelegateCommand<object> CancelCommand { get; }

        /// <summary>
        /// Each item's plugin details are found by its type identifier, and only the first wrapper
        /// its size parser returns is kept.
        /// </summary>
        private void LoadReplacementSizes()
        {
            IEnumerable<IJobInputItem> itemsToIterate = ReplaceAll ? _allItems : _selectedItems;
            List<ISizeReplacementWrapper> wrappers = new List<ISizeReplacementWrapper>();
            foreach (IJobInputItem item in itemsToIterate)
            {
                IJobInputItemDetails details = _availableInputItemPlugins.GetJobInputItemDetailsMatchingUniqueKey(item.InputItemTypeIdentifier);
                IEnumerable<ISizeReplacementWrapper> itemWrappers = details.SizeParser.GetReplacementWrapper(item);
                // Items whose parser gives no wrapper add nothing to the list.
                if (!itemWrappers.Any()) { continue; }
                AddIfNotDuplicate(itemWrappers.First(), wrappers);
            }
            // Setting the property, not the field, raises change notices for the list and for
            // NoReplacementsAvailable.
            ReplacementSizes = wrappers;
        }
        private void AddIfNotDuplicate(ISizeReplacementWrapper newItem, ICollection<ISizeReplacementWrapper> allItems)
        {
            if (IsDuplicate(allItems, newItem)) { return; }
            allItems.Add(newItem);
        }

        /// <summary>
        /// Only the first of any set of equal wrappers is kept. For example, with 2440x1220 named
        /// "A" already listed, 2440x1220 named "B" counts as a duplicate while FilterByName is off,
        /// and gets its own entry when it is on.
        /// </summary>
        private bool IsDuplicate(IEnumerable<ISizeReplacementWrapper> existingItems, ISizeReplacementWrapper potentialItem)
        {
            foreach (ISizeReplacementWrapper item in existingItems)
            {
                if (item.Length != potentialItem.Length)
                {
                    continue;
                }
                if (item.Width != potentialItem.Width)
                {
                    continue;
                }
                if (IsName(potentialItem, item))
                {
                    if (IsTag(potentialItem, item))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// When the name filter is off, every pair counts as matching on name.
        /// </summary>
        private bool IsName(ISizeReplacementWrapper potentialItem, ISizeReplacementWrapper item)
        {
            if (!FilterByName)
            {
                return true;
            }
            if (item.Name == potentialItem.Name)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// When the tag filter is off, every pair counts as matching on tag.
        /// </summary>
        private bool IsTag(ISizeReplacementWrapper potentialItem, ISizeReplacementWrapper item)
        {
            if (!FilterByTag)
            {
                return true;
            }
            if (item.Tag == potentialItem.Tag)
            {
                return true;
            }
            return false;
        }
        public ICollection<ISizeReplacementWrapper> ReplacementSizes
        {
            get { return _replacementSizes; }
            set
            {
                _replacementSizes = value;
                OnPropertyChanged("ReplacementSizes");
                OnPropertyChanged("NoReplacementsAvailable");
            }
        }
        public bool NoReplacementsAvailable
        {
            get { return !_replacementSizes.Any(); }
        }
        private void OnDialogOk(object _)
        {
            DialogOk();
        }
        /// <summary>
        /// Raises no change notice of its own; each set rebuilds ReplacementSizes from the new item
        /// set.
        /// </summary>
        public bool ReplaceAll
        {
            get { return _replaceAll; }
            set
            {
                _replaceAll = value;
                LoadReplacementSizes();
            }
        }


        /// <summary>
        /// The value is stored on the shared settings object, so it stays with the settings rather
        /// than with this dialog instance.
        /// </summary>
        public bool FilterByName
        {
            get { return _settingsInputItems.FilterMassChangeSizesByName; }
            set
            {
                _settingsInputItems.FilterMassChangeSizesByName = value;
                OnPropertyChanged("FilterByName");
                LoadReplacementSizes();
                OnPropertyChanged("NoReplacementsAvailable");
            }
        }
        public bool FilterByTag
        {
            get { return _settingsInputItems.FilterMassChangeSizesByTag; }
            set
            {
                _settingsInputItems.FilterMassChangeSizesByTag = value;
                OnPropertyChanged("FilterByTag");
                LoadReplacementSizes();
                OnPropertyChanged("NoReplacementsAvailable");
            }
        }

        public string Header { get; set; }
    }
}
