/*
 * Drives the dialog that swaps materials across a job in one step. On construction it loads
 * remembered substitutions into a name-to-UID dictionary. It then shows a composite of replacement
 * rows for either all items or only the selection, and swaps the two whenever ReplaceAll changes.
 * ChangeMaterialCommand sends each row to a sheet, edging or hardware selector, chosen by the
 * row's material type, and stores the pick on the row. GetReplacements gathers the rows that were
 * changed, records their substitutions, saves them, and returns the rows with the ReplaceAll flag.
 */
using System.Collections.Generic;
using System.Linq;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Interfaces;
using LorlaLia.InputItems.Interfaces;
using LorlaLia.Materials;
using LorlaLia.Materials.Interfaces;

using Microsoft.Practices.Prism.Commands;
using System.Windows.Data;
using LorlaLia.Dialog;

namespace LorlaLia.MassAction.ChangeAllMaterials
{
    public class MaterialMassChangeByTagViewModel : DialogViewModelBase
    {
        readonly IEdgingMaterialSelectorViewDialogFactory edgingMaterialSelectorViewDialogFactory;
        readonly ISheetMaterialSelectorViewDialogFactory sheetMaterialSelectorViewDialogFactory;
        readonly IHardwareMaterialSelectorViewDialogFactory hardwareMaterialSelectorViewDialogFactory;
        readonly IMaterialSubstitutes materialSubstitutes;
        readonly IMaterialsGroup materialsGroup;
        readonly IReplacementMaterialsTagCollection replacementMaterialsTagCollection;
        readonly IEnumerable<IJobInputItem> original_list;
        readonly IEnumerable<IJobInputItem> selected_list;
        /// <summary>
        /// Maps an original material name to its replacement material UID. Load receives it by ref,
        /// so Load may replace the instance.
        /// </summary>
        Dictionary<string, string> dict;
        /// <summary>
        /// Rows whose ReplacementMaterialUid equals this material's UID are left out of
        /// GetReplacements.
        /// </summary>
        readonly ISelectMaterial selected_material;
        /// <summary>
        /// Each of the two composites is built at most once; selectedComposite is the one currently
        /// exposed as ReplacementMaterials.
        /// </summary>
        CompositeCollection replaceAllComposite;
        CompositeCollection replaceSelectionComposite;
        CompositeCollection selectedComposite;
        bool replaceAll;
        readonly DelegateCommand<object> updateCommand;
        readonly DelegateCommand<object> cancelCommand;
        readonly DelegateCommand<object> changeMaterialCommand;

        public MaterialMassChangeByTagViewModel(IMaterialSubstitutes materialSubstitutes,
            IMaterialSelectorViewDialogFactory materialSelectorViewDialogFactory,
            IMaterialsGroup materialsGroup,
            IReplacementMaterialsTagCollection replacementMaterialsTagCollection,
            IEnumerable<IJobInputItem> allItems,
            IEnumerable<IJobInputItem> selectedItems,
            ISelectMaterial selectMaterial)
        {
            original_list = allItems;
            selected_list = selectedItems;
            selected_material = selectMaterial;
            sheetMaterialSelectorViewDialogFactory = materialSelectorViewDialogFactory.SheetMaterialSelectorViewDialogFactory;
            edgingMaterialSelectorViewDialogFactory = materialSelectorViewDialogFactory.EdgingMaterialSelectorViewDialogFactory;
            hardwareMaterialSelectorViewDialogFactory = materialSelectorViewDialogFactory.HardwareMaterialSelectorViewDialogFactory;

            // Created before LoadDictionary because Load takes it by ref.
            dict = new Dictionary<string, string>();
            this.materialSubstitutes = materialSubstitutes;
            this.materialsGroup = materialsGroup;
            this.replacementMaterialsTagCollection = replacementMaterialsTagCollection;
            LoadDictionary(this.materialSubstitutes);

            // With zero or one selected item this starts true and shows all items; with two or
            // more it starts false and shows only the selection. Setting it through the property
            // also builds the first composite, so ReplacementMaterials is non-null before binding.
            ReplaceAll = !(selected_list.Count() > 1);

            updateCommand = new DelegateCommand<object>(
                o => DialogOk(),
                x => true);

            cancelCommand = new DelegateCommand<object>(
                _ => DialogCancel(),
                x => true);
            
            // The parameter is cast directly, so anything but a ReplacementMaterialWrapper fails;
            // a row of any other material type opens no dialog.
            changeMaterialCommand = new DelegateCommand<object>(
                    gi => 
                    {
                        ReplacementMaterialWrapper wrapper = (ReplacementMaterialWrapper)gi;
                        if (wrapper.MaterialType == typeof(ISheetMaterial))
                        {
                            OpenSheetMaterialDialog(wrapper);
                        }
                        else if (wrapper.MaterialType == typeof(IEdgingMaterial))
                        {
                            OpenEdgeMaterialDialog(wrapper);
                        }
                        else if (wrapper.MaterialType == typeof(IHardwareMaterial))
                        {
                            OpenHardwareMaterialDialog(wrapper);
                        }
                        // Raised even when the selector was cancelled, so bindings re-check
                        // whether every row now has a replacement.
                        OnPropertyChanged("AllValuesSelected");
                    },
                    x => true);
        }

        public DelegateCommand<object> UpdateCommand
        {
            get { return updateCommand; }
        }

        public DelegateCommand<object> CancelCommand
        {
            get { return cancelCommand; }
        }

        public DelegateCommand<object> ChangeMaterialCommand
        {
            get { return changeMaterialCommand; }
        }

        /// <summary>
        /// Flattens every container's rows into one list and records each kept row's substitution
        /// in dict.
        /// </summary>
        public ReplaceMaterialWrappersResponse GetReplacements()
        {
            List<ReplacementMaterialWrapper> list = new List<ReplacementMaterialWrapper>();
            foreach (CollectionContainer collectionContainer in ReplacementMaterials)
            {
                IEnumerable<ReplacementMaterialWrapper> collectionList = collectionContainer.Collection.Cast<ReplacementMaterialWrapper>();
                foreach (ReplacementMaterialWrapper item in collectionList)
                {
                    if (item.ReplacementMaterialUid != selected_material.UID)
                    {
                        list.Add(item);

                        // An existing name key is overwritten, so the latest choice wins,
                        // including a later row with the same name in this same call.
                        if (dict.ContainsKey(item.OriginalName))
                        {
                            dict[item.OriginalName] = item.ReplacementMaterial.UID;
                        }
                        else
                        {
                            dict.Add(item.OriginalName, item.ReplacementMaterial.UID);
                        }
                    }
                }
            }
            // Saves on every call, even when no row was kept.
            SaveDictionary(materialSubstitutes);

            return new ReplaceMaterialWrappersResponse
            {
                ReplaceAll = ReplaceAll,
                MaterialReplacementWrappers = list
            };
        }
        
        void LoadDictionary(IMaterialSubstitutes materialSubstitutes)
        {
            materialSubstitutes.Load(ref dict);
        }
        
        void SaveDictionary(IMaterialSubstitutes materialSubstitutes)
        {
            materialSubstitutes.Save(dict);
        }

        public bool ReplaceAll
        {
            get { return replaceAll; }
            set
            {
                replaceAll = value;
                // Swaps the exposed composite to match the new flag.
                OnReplaceAllChange();
            }
        }

        public CompositeCollection ReplacementMaterials
        {
            get { return selectedComposite; }
            set
            {
                selectedComposite = value;
                OnPropertyChanged("ReplacementMaterials");
                // NoReplacementsAvailable is derived from the composite, so it is notified
                // together with it.
                OnPropertyChanged("NoReplacementsAvailable");
            }
        }

        public bool NoReplacementsAvailable
        {
            get
            {
                // Counts the composite's direct entries, the CollectionContainers, not the rows
                // inside them.
                return selectedComposite.Count == 0;
            }
        }

        void OnReplaceAllChange()
        {
            // Both composites are created on the first call, and each receives the ReplaceAll
            // value of that moment. Toggling later reuses them, so rows keep their chosen
            // replacements and are not rebuilt with the new flag.
            replaceAllComposite = replaceAllComposite ?? replacementMaterialsTagCollection.Create(original_list, ReplaceAll);

            replaceSelectionComposite =
                replaceSelectionComposite ?? replacementMaterialsTagCollection.Create(selected_list, ReplaceAll);

            ReplacementMaterials = ReplaceAll ? replaceAllComposite : replaceSelectionComposite;
        }

        public bool AllValuesSelected
        {
            get
            {
                IEnumerable<CollectionContainer> cast = ReplacementMaterials.Cast<CollectionContainer>();
                // Flattens rows across all containers of the current composite.
                IEnumerable<ReplacementMaterialWrapper> items = cast.SelectMany(cd => cd.Collection.Cast<ReplacementMaterialWrapper>(), (cd, wrapper) => wrapper);
                // All returns true for an empty sequence, so a composite with no rows counts as
                // fully selected.
                return items.All(wrapper => wrapper.ReplacementMaterial != null);
            }
        }
        
        /// <summary>
        /// The factory shows the selector for this row; the row changes only when the dialog
        /// returns true, and a cancel leaves its replacement as it was.
        /// </summary>
        void OpenSheetMaterialDialog(IReplacementMaterialWrapper row)
        {
            ISheetMaterialSelectorViewModel model = sheetMaterialSelectorViewDialogFactory.Create(row);

            if (model.DialogResult)
            {
                row.ReplacementMaterial = model.SelectedMaterial;
            }
        }

        void OpenEdgeMaterialDialog(IReplacementMaterialWrapper row)
        {
            // Unlike the sheet and hardware selectors, this one also receives the job's edging
            // materials from materialsGroup.
            IEdgingMaterialSelectorViewModel model = edgingMaterialSelectorViewDialogFactory.Create(row, materialsGroup.Edging);

            if (model.DialogResult)
            {
                row.ReplacementMaterial = model.SelectedMaterial;
            }
        }

        void OpenHardwareMaterialDialog(IReplacementMaterialWrapper row)
        {
            IHardwareMaterialSelectorViewModel hardwareMaterialSelect = hardwareMaterialSelectorViewDialogFactory.Create(row);

            if (hardwareMaterialSelect.DialogResult)
            {
                row.ReplacementMaterial = hardwareMaterialSelect.SelectedMaterial;
            }
        }
    }
}
