/*
 * Backs the advanced-settings dialog for one edging input item: it shows the item's report tags as
 * an observable list, offers commands to add and remove tags, and supplies piece-name suggestions
 * from the auto-complete source. On construction, the item's ReportTags text is split into the
 * list, using comma as the separator and double quote as the quote character. After that, every
 * add or remove updates both the list and the item, so the two stay in step. Adding a tag opens a
 * modal entry dialog owned by the first open EdgingItemAdvancedView window, so that window must be
 * open when the command runs.
 */
namespace LorlaLia.InputItems.Plugins.Edging
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Windows;

    using LorlaLia.Dialog;
    using LorlaLia.Infrastructure;
    using LorlaLia.Infrastructure.Interfaces;
    using LorlaLia.InfraStructure.Xaml;
    using LorlaLia.InfraStructure.Xam.Interfaces.AutoComplete;
    using LorlaLia.Infrastrucutre.Xaml.Interfaces.AutoComplete;
    using LorlaLia.Report;

    using Microsoft.Practices.Prism.Commands;

    public class EdgingItemAdvancedViewModel : DialogViewModelBase
    {
        #region Constructors and Destructors

        public EdgingItemAdvancedViewModel(EdgingInputItem generatedEdgingItem, IAutoCompleteItems autoCompleteItems)
        {
            this.autoCompleteItems = autoCompleteItems;
            this.generatedEdgingItem = generatedEdgingItem;
            // Both can-execute callbacks always return true, so bound buttons are never disabled
            // by these commands.
            this.AddReportTagCommand = new DelegateCommand<object>(this.AddReportTagCommandExecuted, this.AddReportTagCommandCanExecute);
            this.RemoveReportTagCommand = new DelegateCommand<object>(this.RemoveReportTagCommandExecuted, this.RemoveReportTagCommandCanExecute);
            this.lineParserFactory = new LineParserFactory();
            // Must run after lineParserFactory is assigned, because SetupReportTags uses it;
            // reportTags is already non-null from its field initializer.
            this.SetupReportTags();
        }
        #endregion

        #region Public Properties

        public DelegateCommand<object> AddReportTagCommand { get; private set; }

        public DelegateCommand<object> RemoveReportTagCommand { get; private set; }

        public bool IsSaved { get; set; }

        /// <summary>
        /// Gets the generated edging item.
        /// </summary>
        public EdgingInputItem GeneratedEdgingItem
        {
            get
            {
                return this.generatedEdgingItem;
            }
        }

        /// <summary>
        /// Change notification is raised on every set, even when the value is unchanged.
        /// </summary>
        public bool CloseAdvancedSettingsWindow
        {
            get
            {
                return this.closeAdvancedSettingsWindow;
            }
            set
            {
                this.closeAdvancedSettingsWindow = value;

                this.OnPropertyChanged("CloseAdvancedSettingsWindow");
            }
        }
        public IEnumerable<string> PieceNameAutoCompleteItems
        {
            get
            {
                // Each read builds a fresh list from the Data of every auto-complete item, so it
                // is a snapshot taken at that moment.
                return new List<string>(this.autoCompleteItems.Select(x => x.Data));
            }
        }

        public ObservableCollection<string> ReportTags
        {
            get
            {
                return this.reportTags;
            }
        }
        #endregion

        #region Methods
        private bool AddReportTagCommandCanExecute(object parameter)
        {
            return true;
        }
        private void SetupReportTags()
        {
            ILineParser parser = this.lineParserFactory.Create(this.generatedEdgingItem.ReportTags, ',', '"', true);
            // Clearing first means a repeated call replaces the tags rather than appending
            // duplicates.
            this.ReportTags.Clear();
            foreach (string reportTag in parser)
            {
                this.ReportTags.Add(reportTag);
            }
        }
        private bool RemoveReportTagCommandCanExecute(object parameter)
        {
            return true;
        }

        private void AddReportTagCommandExecuted(object parameter)
        {
            var reportTagViewModel = new ReportTagInputViewModel();
            var reportTagView = new ReportTagInputView { DataContext = reportTagViewModel };
            // First() throws InvalidOperationException if no EdgingItemAdvancedView window is
            // open; DialogResult is read straight after this call, so it must return only once the
            // dialog is closed.
            reportTagView.ShowDialogModal(Application.Current.Windows.OfType<EdgingItemAdvancedView>().First());

            // A tag is added only when the dialog was confirmed and the list does not already hold
            // that exact string, so re-entering "Top" does nothing while "top" is added.
            if (reportTagViewModel.DialogResult && !this.ReportTags.Contains(reportTagViewModel.ReportTag))
            {
                this.ReportTags.Add(reportTagViewModel.ReportTag);
                this.generatedEdgingItem.AddReportTag(reportTagViewModel.ReportTag);
            }
        }

        private void RemoveReportTagCommandExecuted(object parameter)
        {
            // A null parameter does nothing; any other value is turned into the tag text with
            // ToString.
            if (parameter == null) return;
            string reportTag = parameter.ToString();
            bool wasRemoved = this.ReportTags.Remove(reportTag);
            // The item is asked to remove the tag whether or not the list contained it.
            this.generatedEdgingItem.RemoveReportTag(reportTag);
            this.OnPropertyChanged("ReportTags");
        }
        #endregion

        #region Fields

        private readonly EdgingInputItem generatedEdgingItem;
        private readonly ILineParserFactory lineParserFactory;
        private readonly IAutoCompleteItems autoCompleteItems;
        private bool closeAdvancedSettingsWindow = false;
        private readonly ObservableCollection<string> reportTags = new ObservableCollection<string>();
        #endregion
    }
}
