/*
 * Dialog view model that holds the hardware item whose tags are being edited and the source of
 * piece-name suggestions. Both arrive through the constructor and are exposed read-only. A bound
 * view can close the window by watching the change notification on CloseAdvancedSettingsWindow.
 */
using System.Collections.Generic;
using System.Linq;
using LorlaLia.Dialog;
using LorlaLia.InfraStructure.Xam.Interfaces.AutoComplete;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Infrastrucutre.Xaml.Interfaces.AutoComplete;
using LorlaLia.InputItems.Interfaces;
using Microsoft.Practices.Prism.Commands;

namespace LorlaLia.InputItems.Plugins.Hardware
{
    public class HardwareMaterialTagsViewModel : LorlaLia.Dialog.DialogViewModelBase
    {
        private readonly HardwareInputItem _generatedHardwareItem;
        private readonly ILineParserFactory _lineParserFactory;
        private readonly IAutoCompleteItems _autoCompleteItems;

        private bool _closeAdvancedSettingsWindow;

        private bool _isSaved = false;

        #region constructors

        /// <summary>
        /// Both arguments are stored as given, with no null check; the suggestions property reads
        /// the second one every time it is accessed.
        /// </summary>
        public HardwareMaterialTagsViewModel(HardwareInputItem generatedHardwareItem, IAutoCompleteItems autoCompleteItems)
        {
            _generatedHardwareItem = generatedHardwareItem;

            _autoCompleteItems = autoCompleteItems;
        }

        #endregion

        #region properties

        /// <summary>
        /// Each read builds a new list from the Data of every auto-complete entry, so later changes
        /// to the entries show up on the next read.
        /// </summary>
        public IEnumerable<string> PieceNameAutoCompleteItems
        {
            get { return new List<string>(_autoCompleteItems.Select(item => item.Data)); }
        }

        /// <summary>
        /// Setting this raises no change notification, so a bound view sees a new value only when
        /// it reads the property again.
        /// </summary>
        public bool IsSaved
        {
            get { return _isSaved; }
            set { _isSaved = value; }
        }

        /// <summary>
        /// Raises a change notification on every set, even when the value is the same.
        /// </summary>
        public bool CloseAdvancedSettingsWindow { 
            get { return _closeAdvancedSettingsWindow; }
            set
            {
                _closeAdvancedSettingsWindow = value;
                OnPropertyChanged("CloseAdvancedSettingsWindow");
            }
        }

        public HardwareInputItem GeneratedHardwareItem
        {
            get
            {
                return _generatedHardwareItem;
            }
        }           
        #endregion
    }
}
