/*
 * View model for the WPF edging material selector dialog. It holds the Prism commands to select,
 * cancel, step through materials and open a supplier website. It also holds the bound material
 * lists, the current selection, filter text and validation error tracking. DialogResult and
 * CloseWindow pass the outcome back to the code that opened the dialog.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.InfraStructure.Xaml;
using LorlaLia.InfraStructure.Xaml.ViewModel;
using Microsoft.Practices.Prism.Commands;

namespace LorlaLia.Materials.Interfaces
{
    public interface IEdgingMaterialSelectorViewModel : IXamlViewModel
    {
        DelegateCommand<object> SelectCommand { get; }

        DelegateCommand<object> CancelCommand { get; }

        DelegateCommand<object> MaterialNextCommand { get; }

        DelegateCommand<object> MaterialPreviousCommand { get; }

        DelegateCommand<object> MaterialSupplierWebsiteCommand { get; }

        IEnumerable<IEdgingMaterial> MaterialCollection { get; }


        /// <summary>
        /// Settable, so the view and the view model can both change whether the material list holds
        /// keyboard focus.
        /// </summary>
        bool KeyboardFocusOnList { get; set; }

        Visibility PieceNameVisibility { get; }

        string PieceName { get; }

        int SelectedIndex { get; set; }

        long TotalAvailableMaterials { get; }

        Visibility ProductWebsiteVisible { get; }

        IEdgingMaterial SelectedMaterial { get; set; }

        BitmapSource DisplayImage { get; }

        /// <summary>
        /// A CompositeCollection can join several collections and single items into one bindable
        /// list, unlike MaterialCollection, which is a plain sequence.
        /// </summary>
        CompositeCollection Materials { get; }

        string FilterText { get; set; }

        /// <summary>
        /// The count and messages are expected to follow the errors passed to AddUIValidationError
        /// and RemoveUIValidationError below.
        /// </summary>
        int UIValidationErrorCount { get; }

        string UIValidationErrorMessages { get; }

        bool CloseWindow { get; set; }

        bool DialogResult { get; }

        /// <summary>
        /// Adds the <see cref="UIValidationError"/> to the collection.
        /// </summary>
        void AddUIValidationError(UIValidationError e);


        /// <summary>
        /// Removes the <see cref="UIValidationError"/> from the collection.
        /// </summary>
        void RemoveUIValidationError(UIValidationError e);
    }
}
