/*
 * Drives the advanced-settings dialog for one hardware item, mainly editing its report tags. The
 * constructor parses the item's ReportTags string into an observable list. The add and remove
 * commands then change that list and the item in the same step. It also exposes autocomplete names
 * and a CloseAdvancedSettingsWindow flag for the view to bind to.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using AutoMapper;
using LorlaLia.Dialog;
using LorlaLia.InfraStructure.Xaml;
using LorlaLia.Infrastructure;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Infrastrucutre.Xaml.Interfaces.AutoComplete;
using LorlaLia.Report;
using Microsoft.Practices.Prism.Commands;

namespace LorlaLia.InputItems.Plugins.Hardware
{
    public class HardwareItemAdvancedViewModel : DialogViewModelBase
    {
        private readonly HardwareInputItem _generatedHardwareItem;
        private readonly ILineParserFactory _lineParserFactory;
        private readonly IAutoCompleteItems _autoCompleteItems;
        private bool _closeAdvancedSettingsWindow;
        private readonly ObservableCollection<string> _reportTags = new ObservableCollection<string>();

        public HardwareItemAdvancedViewModel(HardwareInputItem generatedHardwareItem,IAutoCompleteItems autoCompleteItems)
        {
            _generatedHardwareItem = generatedHardwareItem;
            _autoCompleteItems = autoCompleteItems;

            // Both commands can always execute. Add ignores its parameter, while Remove takes the
            // tag to delete.
            AddReportTagCommand = new DelegateCommand<object>(o => AddReportTag(o),o => true);
            RemoveReportTagCommand = new DelegateCommand<object>(o => RemoveReportTag(o), o => true);

            _lineParserFactory = new LineParserFactory();

            BindReportTags();
        }
        public DelegateCommand<object> AddReportTagCommand { get; private set; }
        public DelegateCommand<object> RemoveReportTagCommand { get; private set; }

        public IEnumerable<string> PieceNameAutoCompleteItems
        {
            get
            {
                // Builds a new list on each read, so bindings get a snapshot of the Data values
                // rather than a live view.
                return new List<string>(_autoCompleteItems.Select(item => item.Data));
            }
        }

        public bool IsSaved { get; set; }

        public bool CloseAdvancedSettingsWindow
        {
            get
            {
                return _closeAdvancedSettingsWindow;
            }
            set
            {
                _closeAdvancedSettingsWindow = value;
                // Raises the notification on every set, even when the value is unchanged.
                OnPropertyChanged("CloseAdvancedSettingsWindow");
            }
        }

        public ObservableCollection<string> ReportTags
        {
            get
            {
                return _reportTags;
            }
        }

        public HardwareInputItem GeneratedHardwareItem
        {
            get
            {
                return _generatedHardwareItem;
            }
        }

        private void BindReportTags()
        {
            // Parses the item's ReportTags string with a comma and a double-quote character. The
            // list is cleared first, so calling this again replaces the tags rather than appending
            // them.
            var reportTagItems = _lineParserFactory.Create(_generatedHardwareItem.ReportTags,
                                                           ',',
                                                           '"',
                                                           true);

            ReportTags.Clear();

            foreach (var tag in reportTagItems)
            {
                ReportTags.Add(tag);
            }
        }

        private void AddReportTag(object inputItem)
        {
            var reportTagInputViewModel = new ReportTagInputViewModel();
            var reportTagInputView = new ReportTagInputView() { DataContext = reportTagInputViewModel };
            // The input dialog is owned by the first open HardwareItemAdvancedView, and First
            // throws if none is open.
            reportTagInputView.ShowDialogModal(Application.Current.Windows.OfType<HardwareItemAdvancedView>().First());

            // A tag is added only when the dialog was confirmed and the list lacks that exact,
            // case-sensitive string. Repeat entries are therefore dropped from both the list and
            // the item.
            if(reportTagInputViewModel.DialogResult && !ReportTags.Contains(reportTagInputViewModel.ReportTag))
            {
                ReportTags.Add(reportTagInputViewModel.ReportTag);

               _generatedHardwareItem.AddReportTag(reportTagInputViewModel.ReportTag);
            }
        }

        private void RemoveReportTag(object reportTag)
        {
            if(reportTag == null) return;

            // Removes by the parameter's ToString text from both the list and the item. A null
            // parameter returns early and does nothing.
            var reportTagAsString = reportTag.ToString();
            var reportTagRemoved = ReportTags.Remove(reportTagAsString);
            _generatedHardwareItem.RemoveReportTag(reportTagAsString);
            // Raised in addition to the collection's own change events.
            OnPropertyChanged("ReportTags");
        }
    }
}
