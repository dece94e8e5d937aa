/*
 * Lets the user choose a replacement for each sheet or edging material that the job's pieces
 * reference by UID, then rewrites those references. Each ReplacementModel item pairs a MissingUID
 * with a ReplacementMaterial. DoChange(object) sends an item to the sheet or edging overload
 * according to its generic type. That overload either gets a first material created or opens the
 * selector dialog. The update handler walks both lists and rewrites every matching piece field,
 * then closes with DialogResult true. Cancel closes with false and leaves the pieces untouched.
 */
using System.Linq;
using System.Windows.Data;
using LorlaLia.Forms.Views;
using LorlaLia.Models;
using LorlaLiaDL;
using Microsoft.Practices.Composite.Presentation.Commands;
using LorlaLia.Properties;
using System.Windows.Forms;
using LorlaLiaCommon.Collections;
using LorlaLiaDL.Interfaces;
using System.Collections.ObjectModel;


namespace LorlaLia.Forms.ViewModels
{
    public class MissingMaterialMassChangerViewModel : ViewModelBase
    {
        #region Fields
        IJob _job;
        ObservableCollection<ReplacementModel<ISheetMaterial>> _MissingSheetMaterials;
        ObservableCollection<ReplacementModel<IEdgingMaterial>> _MissingEdgingMaterials;
        /// <summary>
        /// A WPF CompositeCollection can present several collections as one list, so
        /// MissingMaterials can be bound as a single source.
        /// </summary>
        CompositeCollection _missingMaterials;

        #endregion


        #region Commands
        public DelegateCommand<object> UpdateCommand { get; private set; }
        public DelegateCommand<object> CancelCommand { get; private set; }
        public DelegateCommand<object> ChangeMaterialCommand { get; private set; }
        #endregion

        #region can execute functions

        /// <summary>
        /// The three can-execute checks always return true, so the commands are always enabled.
        /// </summary>
        private bool CanUpdate(object arg)
        {
            return true;
        }
        private bool CanCancel(object arg)
        {
            return true;
        }
        private bool CanChange(object arg)
        {
            return true;
        }
        #endregion

        #region Public Properties
        public CompositeCollection MissingMaterials { get { return _missingMaterials; } }

        #endregion

        #region Private Functions
        /// <summary>
        /// An argument of any other type, including null, matches neither branch and is ignored.
        /// </summary>
        private void DoChange(object o)
        {
            //dynamically go find the correct list and call UpdateChange -- based on the type passed in
            if (o is ReplacementModel<ISheetMaterial>)
                DoChange((ReplacementModel<ISheetMaterial>)o);
            else if (o is ReplacementModel<IEdgingMaterial>)
                DoChange((ReplacementModel<IEdgingMaterial>)o);
        }
        private void DoChange(ReplacementModel<ISheetMaterial> missingItem)
        {
            // With no sheet materials the selector would have nothing to list, so the user is
            // offered the chance to create one first.
            if (SheetMaterials.Current.Count == 0)
            {
                //we must have a material for the piece, so ask the user if they would like to create one
                var mat = CommonInputPieceMethods.Instance.PieceSheetMaterialCheckForSheetMaterials();

                // A null result means no material was created; the message is shown and the item
                // keeps its current replacement.
                if (mat == null)
                {
                    var result = System.Windows.Forms.MessageBox.Show(Resources.YouNeedToHaveAtLeastOneSheetMaterialBeforeYouCanReplaceAMaterial);
                    return;
                }

                missingItem.ReplacementMaterial = mat;
            }
            else
            {
                //If there are sheet materials we need to open select material screen for the user to select
                SheetMaterialSelectorViewModel smvm = new SheetMaterialSelectorViewModel(missingItem.ReplacementMaterial, "");
                MaterialSelectorView msv = new MaterialSelectorView();
                msv.DataContext = smvm;
                //now show the screen so the user has the opportunity to select the material
                msv.ShowDialog();

                var DialogResut = smvm.DialogResult;

                // Only an explicit true result takes the selection. A cancelled or closed dialog
                // leaves the replacement as it was.
                if (DialogResut == true)
                    //we want to change the value to the new material
                    missingItem.ReplacementMaterial = smvm.SelectedMaterial;
            }
        }
        private void DoChange(ReplacementModel<IEdgingMaterial> missingItem)
        {
            
            // Mirrors the sheet overload, but checks edging materials and uses the edging
            // selector.
            if (EdgingMaterials.Current.Count == 0)
            {
                //We must have a material to choose from, so ask the user if they would like to create one
                var mat = CommonInputPieceMethods.Instance.PieceEdgingMaterialCheckForEdgingMaterials();

                if (mat == null)
                {
                    var result = System.Windows.Forms.MessageBox.Show(Resources.YouNeedToHaveAtLeastOneEdgingMaterialBeforeYouCanReplaceAMaterial);
                    return;
                }

                missingItem.ReplacementMaterial = mat;
            }
            else
            {
                //need to open the missing item material type
                EdgingMaterialSelectorViewModel edvm = new EdgingMaterialSelectorViewModel(missingItem.ReplacementMaterial, "");
                MaterialSelectorView msv = new MaterialSelectorView();
                msv.DataContext = edvm;
                //now show the screen so the user has the opportunity to select the material
                msv.ShowDialog();

                var DialogResut = edvm.DialogResult;

                if (DialogResut == true)
                    //we want to change the value to the new material
                    missingItem.ReplacementMaterial = edvm.SelectedMaterial;
            }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Applies every chosen replacement to the job. For example, pieces whose MaterialUID
        /// equals an item's MissingUID receive that item's ReplacementMaterial.UID.
        /// </summary>
        void MissingMaterialMassChangerViewModel_UpdateCommand(object obj)
        {
            //loop through each item in each collection
            foreach (var item in _MissingSheetMaterials)
            {
                // Sheet items are matched only against MaterialUID, not against the edge fields.
                var pieces = _job.Pieces.Where(p => p.MaterialUID == item.MissingUID);

                foreach (var piece in pieces)
                {
                    piece.MaterialUID = item.ReplacementMaterial.UID;
                }
            }
            foreach (var item in _MissingEdgingMaterials)
            {
                // Each of the four edge fields is matched and rewritten separately. A piece with
                // the missing edging on both lengths and one width therefore gets all three fields
                // replaced.
                var pieces = _job.Pieces.Where(p => p.EdgeLength1MaterialUID == item.MissingUID);

                foreach (var piece in pieces)
                {
                    piece.EdgeLength1MaterialUID = item.ReplacementMaterial.UID;
                }

                pieces = _job.Pieces.Where(p => p.EdgeLength2MaterialUID == item.MissingUID);

                foreach (var piece in pieces)
                {
                    piece.EdgeLength2MaterialUID = item.ReplacementMaterial.UID;
                }

                pieces = _job.Pieces.Where(p => p.EdgeWidth1MaterialUID == item.MissingUID);

                foreach (var piece in pieces)
                {
                    piece.EdgeWidth1MaterialUID = item.ReplacementMaterial.UID;
                }

                pieces = _job.Pieces.Where(p => p.EdgeWidth2MaterialUID == item.MissingUID);

                foreach (var piece in pieces)
                {
                    piece.EdgeWidth2MaterialUID = item.ReplacementMaterial.UID;
                }
            }

            // The result is set before CloseWindow, so it is already in place when the window
            // closes.
            DialogResult = true;
            CloseWindow = true;
        }

        /// <summary>
        /// Only the result and close flags change here. Replacements chosen through DoChange stay
        /// on the items but are never written to the pieces.
        /// </summary>
        void MissingMaterialMassChangerViewModel_CancelCommand(object obj)
        {
            DialogResult = false;
            CloseWindow = true;
        }
        #endregion
    }
}
