using LorlaLia.Report;

namespace LorlaLia.Materials
{
    /// <summary>
    /// Asks for one report tag in a modal window; the returned view model tells whether it was
    /// confirmed and holds the tag.
    /// </summary>
    public class ReportTagInputDialog
    {
        public ReportTagInputViewModel Show()
        {
            var viewModel = new ReportTagInputViewModel();
            new ReportTagInputView { DataContext = viewModel }.ShowDialogModal();
            return viewModel;
        }
    }
}
