/*
 * Offers one shared instance whose two methods check that the sheet or the edging material library
 * has entries before a piece uses one. When a library is empty the user is asked whether to add a
 * material. On yes, a new material gets a fresh UID and is edited in a modal dialog, and if it is
 * saved it is added to the library and persisted. Each method then returns a material object when
 * the library holds anything and null otherwise.
 */
namespace LorlaLia.Models {
    using System;
    using System.Windows;
    using LorlaLiaDL.Interfaces;
    using LorlaLia.Forms.ViewModels;
    using LorlaLia.Forms.Views;
    using LorlaLiaDL;
    using LorlaLia.Properties;


    public class CommonInputPieceMethods {
        private CommonInputPieceMethods() { }
        /// <summary>
        /// Created once, when the type is first used; the private constructor leaves Instance as
        /// the only way to reach it.
        /// </summary>
        private static readonly CommonInputPieceMethods instance = new CommonInputPieceMethods();

        public static CommonInputPieceMethods Instance {
            get { return instance; }
        }

        public ISheetMaterial PieceSheetMaterialCheckForSheetMaterials() {
            ISheetMaterial sheet = new SheetMaterial();
            if (SheetMaterials.Current.Count == 0) {
                MessageBoxResult result = MessageBox.Show(Resources.ThereAreNoSheetMaterialsInTheMaterailLibraryWouldYouLiveToAddNow,
                    Resources.AddSheetMaterials, MessageBoxButton.YesNo, MessageBoxImage.Question);
                if (result == MessageBoxResult.Yes) {
                    sheet.UID = SheetMaterial.NewUID();
                    var smv = new SheetMaterialView();
                    var vm = new SheetMaterialViewModel(sheet);
                    smv.DataContext = vm;
                    smv.ShowDialog();
                    // The material is added only when the dialog's view model reports a save, so
                    // closing the dialog without saving leaves the library empty.
                    if (vm.IsSaved) {
                        SheetMaterials.Current.Add(vm.Material.UID, vm.Material);
                        try {
                            SheetMaterials.Current.Save();
                        } catch (Exception ex) {
                            // A failed save is only reported; the material already sits in the
                            // in-memory library, so the count check below still returns a
                            // material.
                            MessageBoxResult result2 = MessageBox.Show(Resources.ErrorSavingSheetsDash +
                                ex.Message, Resources.ErrorSaving, MessageBoxButton.OK,
                                MessageBoxImage.Error);
                        }
                    }
                }
            }
            // Acts as an if. It returns the object created at the start whenever the library has
            // any entry, including a library that was already populated, and returns null when the
            // user declined or did not save.
            while (SheetMaterials.Current.Count > 0) {
                return sheet;
            }
            return null;
        }

        public IEdgingMaterial PieceEdgingMaterialCheckForEdgingMaterials() {
            IEdgingMaterial edge = new EdgingMaterial();
            if (EdgingMaterials.Current.Count == 0) {
                MessageBoxResult result = MessageBox.Show(Resources.ThereAreNoEdgingmaterialsInTheMaterialLibraryWouldYouLikeToAddNow,
                    Resources.AddEdgingMaterials, MessageBoxButton.YesNo, MessageBoxImage.Question);
                if (result == MessageBoxResult.Yes) {
                    edge.UID = EdgingMaterial.NewUID();
                    var emv = new EdgingMaterialView();
                    var vm = new EdgingMaterialViewModel(edge);
                    emv.DataContext = vm;
                    var result2 = emv.ShowDialog();
                    if (vm.IsSaved) {
                        EdgingMaterials.Current.Add(vm.Material.UID, vm.Material);
                        try {
                            EdgingMaterials.Current.Save();
                        } catch (Exception ex) {
                            MessageBoxResult result3 = MessageBox.Show(Resources.ErrorSavingEdgingDash +
                                ex.Message, Resources.ErrorSaving, MessageBoxButton.OK,
                                MessageBoxImage.Error);
                        }
                    }
                }
            }
            // Same rule as the sheet check: the result is null only when the edging library is
            // still empty at this point.
            while (EdgingMaterials.Current.Count > 0) {
                return edge;
            }
            return null;
        }
    }
}
