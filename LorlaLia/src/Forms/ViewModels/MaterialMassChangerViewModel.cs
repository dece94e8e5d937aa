/*
 * Lets the user pick replacements for sheet and edging materials that a job's pieces reference but
 * that are missing, then writes those choices back onto the pieces. Each missing material is a
 * dictionary key whose MissingMaterial entry holds the material to use instead. The
 * DoUpdateChangeMaterailCommand overloads swap that entry's Material, and the CompositeCollection
 * exposes the entries to the view. No piece is touched until DoUpdateCommand walks every piece of
 * _job, copies replacement UIDs onto it and closes with DialogResult true. Cancel closes with
 * false and leaves the pieces unchanged.
 */
using System.Collections.Generic;
using LorlaLiaDL;
using LorlaLiaDL.Interfaces;
using Microsoft.Practices.Composite.Presentation.Commands;
using LorlaLiaDL.Repositories.Pieces;
using LorlaLiaCommon.Collections;
using LorlaLia.Properties;
using System.Windows.Data;
using System.Windows.Forms;
using LorlaLia.Models;
using LorlaLia.Forms.Views;
using ControlMethods;

namespace LorlaLia.Forms.ViewModels
{
    public class MaterialMassChangerViewModel : ViewModelBase
    {
        /// <summary>
        /// Job whose pieces DoUpdateCommand rewrites; it must be set before that command runs.
        /// </summary>
        private IJob _job;

        // Dictionary of missing sheet materials
        private Dictionary<ISheetMaterial, MissingMaterial<ISheetMaterial>> _missingSheetMaterials;

        // Dictionary of missing edge materails
        private Dictionary<IEdgingMaterial, MissingMaterial<IEdgingMaterial>> _missingEdgingMaterials;

        public DelegateCommand<object> UpdateCommand { get; private set; }
        public DelegateCommand<object> CancelCommand { get; private set; }
        public DelegateCommand<object> ChangeMaterialCommand { get; private set; }

        // Composite list of missing materials
        private CompositeCollection _missingMaterials;

        public CompositeCollection MissingMaterials
        {
            get
            {
                return _missingMaterials;
            }
        }

        //////////////////////////////////////////////////
        // Can Execute Commands

        #region Can Execute Commands

        private bool CanMaterialChangeUpdate(object arguments)
        {
            return true;
        }

        private bool CanMaterialChangeCancel(object arguments)
        {
            return true;
        }

        private bool CanMaterialChange(object arguments)
        {
            return true;
        }

        #endregion

        //////////////////////////////////////////////////
        // Tools

        #region Tools
        private void AddPiece<T>(MissingMaterial<T> piece, Dictionary<T, MissingMaterial<T>> missingCollection)
        {
            // Entries are keyed by the material itself, so the first entry for a material is kept
            // and later ones for the same material are ignored.
            MissingMaterial<T> pieceValue;

            // If the piece isn't in the collection of missing
            if (!missingCollection.TryGetValue(piece.Material, out pieceValue))
            {
                // Put it in the collection
                missingCollection.Add(piece.Material, piece);
            }
        }

        /// <summary>
        /// Replaces the sheet material to be used for originalMaterial, which must already be a key
        /// in _missingSheetMaterials or the indexer throws KeyNotFoundException. With no sheet
        /// materials defined, a default from PieceSheetMaterialCheckForSheetMaterials is used
        /// without showing the selector; if that returns null, a message is shown and the entry
        /// keeps its current material. Otherwise the selector opens on changeMaterial, and the
        /// entry changes only if its DialogResult is true.
        /// </summary>
        private void DoUpdateChangeMaterailCommand(ISheetMaterial originalMaterial, ISheetMaterial changeMaterial)
        {
            if (SheetMaterials.Current.Count == 0)
            {
                ISheetMaterial defaultSheetMat = CommonInputPieceMethods.Instance.PieceSheetMaterialCheckForSheetMaterials();

                if (defaultSheetMat == null)
                {
                    DialogResult result = System.Windows.Forms.MessageBox.Show(Resources.YouNeedToHaveAtLeastOneSheetMaterailBeforeYouCanAddAPiece);
                    return; // skip the panel                    
                }
                _missingSheetMaterials[originalMaterial].Material = defaultSheetMat; // Change the material first assigned to the WPF control
                return;
            }

            var selectMaterialViewModel = new SheetMaterialSelectorViewModel(changeMaterial,"");
            var selectMaterialView = new MaterialSelectorView {DataContext = selectMaterialViewModel};
            selectMaterialView.ShowDialog();

            // Did they select to use the changed material?
            if (selectMaterialViewModel.DialogResult)
            {
                _missingSheetMaterials[originalMaterial].Material = selectMaterialViewModel.SelectedMaterial; // Change the material first assigned to the WPF control
            }
        }

        /// <summary>
        /// Same flow as the sheet overload, for edge materials. A default from
        /// PieceEdgingMaterialCheckForEdgingMaterials is used when none exist, otherwise the
        /// selector opens, and _missingEdgingMaterials must already hold originalMaterial.
        /// </summary>
        private void DoUpdateChangeMaterailCommand(IEdgingMaterial originalMaterial, IEdgingMaterial changeMaterial)
        {
            if (EdgingMaterials.Current.Count == 0)
            {
                IEdgingMaterial defaultEdgMat = CommonInputPieceMethods.Instance.PieceEdgingMaterialCheckForEdgingMaterials();
                if (defaultEdgMat == null)
                {
                    DialogResult result = System.Windows.Forms.MessageBox.Show(Resources.YouNeedToHaveAtLeastOneEdgingMaterialBeforeYouCanChangeIt);
                    return; // skip the panel                    
                }
                _missingEdgingMaterials[originalMaterial].Material = defaultEdgMat; // Change the material first assigned to the WPF control
                return;
            }

            var selectMaterialViewModel = new EdgingMaterialSelectorViewModel(changeMaterial,"");
            var selectMaterialView = new MaterialSelectorView { DataContext = selectMaterialViewModel };
            selectMaterialView.ShowDialog();

            // Did they select to use the changed material?
            if (selectMaterialViewModel.DialogResult)
            {
                _missingEdgingMaterials[originalMaterial].Material = selectMaterialViewModel.SelectedMaterial; // Change the material first assigned to the WPF control
            }
        }
        #endregion

        //////////////////////////////////////////////////
        // Commands

        #region Commands and Helper Methods

        private void DoUpdateCommand(object obj)
        {
            // Go through all the pieces in the job
            foreach (IPiece piece in _job.Pieces)
            {
                // Sheet Material?
                MissingMaterial<ISheetMaterial> sheetMat;
                // Pieces whose sheet material isn't a key are left alone. For a match, the
                // replacement goes in through MaterialUID and is assigned only when it differs.
                if (_missingSheetMaterials.TryGetValue(piece.Material, out sheetMat))
                {
                    if (piece.MaterialUID != sheetMat.Material.UID)
                    {
                        piece.MaterialUID = sheetMat.Material.UID;
                    }
                }
                // Length 1 Edge Material?
                MissingMaterial<IEdgingMaterial> edgingMat;
                // The four edges are checked independently against one dictionary. A piece with
                // the same missing material on Length 1 and Width 2 gets both set to the one
                // chosen replacement. edgingMat is reused because each TryGetValue overwrites it.
                if (_missingEdgingMaterials.TryGetValue(piece.EdgeLength1Material, out edgingMat))
                {
                    if (piece.EdgeLength1MaterialUID != edgingMat.Material.UID)
                    {
                        piece.EdgeLength1MaterialUID = edgingMat.Material.UID;
                    }
                }
                // Length 2 Edge Material?
                if (_missingEdgingMaterials.TryGetValue(piece.EdgeLength2Material, out edgingMat))
                {
                    if (piece.EdgeLength2MaterialUID != edgingMat.Material.UID)
                    {
                        piece.EdgeLength2MaterialUID = edgingMat.Material.UID;
                    }
                }
                // Width 1 Edge Material?
                if (_missingEdgingMaterials.TryGetValue(piece.EdgeWidth1Material, out edgingMat))
                {
                    if (piece.EdgeWidth1MaterialUID != edgingMat.Material.UID)
                    {
                        piece.EdgeWidth1MaterialUID = edgingMat.Material.UID;
                    }
                }
                // Width 2 Edge Material?
                if (_missingEdgingMaterials.TryGetValue(piece.EdgeWidth2Material, out edgingMat))
                {
                    if (piece.EdgeWidth2MaterialUID != edgingMat.Material.UID)
                    {
                        piece.EdgeWidth2MaterialUID = edgingMat.Material.UID;
                    }
                }
            }
            // DialogResult is set before CloseWindow so the result is in place when the window
            // closes.
            DialogResult = true;
            CloseWindow = true;
        }

        private void DoCancelCommand(object obj)
        {
            // No piece was touched, so cancelling only closes the window with false.
            DialogResult = false;
            CloseWindow = true;
        }
        #endregion
    }
}
