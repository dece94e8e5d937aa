/*
 * Backs the dialog that lists missing materials by category and lets the user pick a replacement
 * for each. The constructor loads the saved name-to-UID substitutes and passes them to the
 * materials collection, which builds the grouped ReplacementMaterialWrapper entries the view binds
 * to. ChangeMaterialCommand opens the sheet, edging or hardware selector that matches an entry's
 * MaterialType and stores the chosen material on that entry. After the dialog is accepted,
 * GetReplacements turns the entries into MaterialReplacement records and writes the choices back
 * as substitutes for the next job.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Data;
using Autofac;
using LorlaLia.Dialog;
using LorlaLia.Domain.Materials;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Interfaces;
using LorlaLia.MassAction.ChangeAllMaterials;
using LorlaLia.Materials;
using LorlaLia.Materials.Interfaces;
using Microsoft.Practices.Prism.Commands;

namespace LorlaLia.InputItems.MassChanges
{
  public class MissingMaterialMassChangeViewModel : DialogViewModelBase
  {
    private readonly IEdgingMaterialSelectorViewDialogFactory _edgingMaterialSelectorViewDialogFactory;
    private readonly ISheetMaterialSelectorViewDialogFactory _sheetMaterialSelectorViewDialogFactory;
    private readonly IHardwareMaterialSelectorViewDialogFactory _hardwareMaterialSelectorViewDialogFactory;
    private readonly IMaterialSubstitutes _materialSubstitutes;
    private readonly IMaterialsGroup _materialsGroup;
    /// <summary>
    /// Holds one CollectionContainer per category, each holding ReplacementMaterialWrapper entries;
    /// GetReplacements and AllValuesSelected both cast to exactly these types.
    /// </summary>
    private readonly CompositeCollection _replacementMaterialsGroup;
    /// <summary>
    /// Maps a missing material's original name to the UID of its chosen replacement; filled at
    /// construction and saved again by GetReplacements.
    /// </summary>
    private Dictionary<string, string> _clienttMaterialSubstitutes;

    public MissingMaterialMassChangeViewModel(IReplacementMaterialsGroupAsText replacementMaterialsGroupAsText,
                                              IMaterialSubstitutes materialSubstitutes,
                                              IMaterialSelectorViewDialogFactory materialSelectorViewDialogFactory,
                                              IMaterialsCollection materialsCollection,
                                              IMaterialsGroup materialsGroup)
    {

      _sheetMaterialSelectorViewDialogFactory = materialSelectorViewDialogFactory.SheetMaterialSelectorViewDialogFactory;
      _edgingMaterialSelectorViewDialogFactory = materialSelectorViewDialogFactory.EdgingMaterialSelectorViewDialogFactory;
      _hardwareMaterialSelectorViewDialogFactory = materialSelectorViewDialogFactory.HardwareMaterialSelectorViewDialogFactory;

      _clienttMaterialSubstitutes = new Dictionary<string, string>();
      _materialSubstitutes = materialSubstitutes;
      _materialsGroup = materialsGroup;
      // Loading must come before Create below, because Create receives this dictionary; the ref
      // parameter also replaces the empty dictionary assigned just above.
      LoadMaterialSubstitutes(_materialSubstitutes);
      _replacementMaterialsGroup = materialsCollection.Create(replacementMaterialsGroupAsText, _clienttMaterialSubstitutes);


      // All three commands are always executable; whether every entry has a replacement is exposed
      // separately through AllValuesSelected.
      UpdateCommand = new DelegateCommand<object>(Ok, _ => true);
      CancelCommand = new DelegateCommand<object>(Cancel, _ => true);
      ChangeMaterialCommand = new DelegateCommand<object>(ChangeSelection, _ => true);
    }
    
    public DelegateCommand<object> UpdateCommand { get; private set; }
    public DelegateCommand<object> CancelCommand { get; private set; }
    public DelegateCommand<object> ChangeMaterialCommand { get; private set; }

    /// <summary>
    /// Reads ReplacementMaterial.UID from every entry, so it expects each entry to have a
    /// replacement, which is what AllValuesSelected reports.
    /// </summary>
    public IEnumerable<MaterialReplacement> GetReplacements()
    {
      var replacements = new List<MaterialReplacement>();

      foreach (CollectionContainer currentCategory in _replacementMaterialsGroup)
      {
        foreach (ReplacementMaterialWrapper wrapper in currentCategory.Collection)
        {

          replacements.Add(new MaterialReplacement(wrapper.OriginalName, wrapper.OriginalUID,
                                                   wrapper.ReplacementMaterial.UID, wrapper.MaterialType));
          // Substitutes are keyed by original name only, so entries sharing a name keep just the
          // last one's UID: an entry named A under sheets and another named A under edging leave
          // the edging replacement saved for A.
          if (_clienttMaterialSubstitutes.ContainsKey(wrapper.OriginalName))
            _clienttMaterialSubstitutes[wrapper.OriginalName] = wrapper.ReplacementMaterial.UID;
          else
            _clienttMaterialSubstitutes.Add(wrapper.OriginalName, wrapper.ReplacementMaterial.UID);
        
        }
      }
      // The saved dictionary also keeps substitutes loaded earlier that no entry in this dialog
      // touched.
      SaveMaterialSubstitutes(_materialSubstitutes);

      return replacements;
    }
    private void LoadMaterialSubstitutes(IMaterialSubstitutes materialSubstitutes)
    {
      materialSubstitutes.Load(ref _clienttMaterialSubstitutes);
    }
    private void SaveMaterialSubstitutes(IMaterialSubstitutes materialSubstitutes)
    {
      materialSubstitutes.Save(_clienttMaterialSubstitutes);
    }

    public CompositeCollection ReplacementMaterials { get { return _replacementMaterialsGroup; } }

    /// <summary>
    /// Flattens all categories and is true when no entry lacks a replacement; with no entries at
    /// all it is also true.
    /// </summary>
    public bool AllValuesSelected
    {
      get
      {
        return _replacementMaterialsGroup.Cast<CollectionContainer>().
          SelectMany(cd => cd.Collection.Cast<ReplacementMaterialWrapper>(), (cd, cb) => cb).All(cb => cb.ReplacementMaterial != null);
      }
    }

    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
    private void ChangeSelection(object entryToChange)
    {
      var currentMaterialWrapper = (ReplacementMaterialWrapper)entryToChange;

      // A MaterialType matching none of the three interfaces opens no selector, but the property
      // change below is still raised.
      if (currentMaterialWrapper.MaterialType == typeof(ISheetMaterial))
      {
        LaunchSheetMaterialsGrid(currentMaterialWrapper);
      }
      else if (currentMaterialWrapper.MaterialType == typeof(IEdgingMaterial))
      {
        LaunchEdgingMaterialsGrid(currentMaterialWrapper);
      }
      else if (currentMaterialWrapper.MaterialType == typeof(IHardwareMaterial))
      {
        LaunchHardwareMaterialsGrid(currentMaterialWrapper);
      }
      // Raises a change for the whole collection so bindings reread the entry whose
      // ReplacementMaterial may have just changed.
      OnPropertyChanged("ReplacementMaterials");
    }

    private void LaunchSheetMaterialsGrid(ReplacementMaterialWrapper currentMaterialWrapper)
    {
      var sheetSelectorDialog = _sheetMaterialSelectorViewDialogFactory.Create(currentMaterialWrapper);
      // Only an accepted selector overwrites the entry; cancelling keeps whatever replacement it
      // already had.
      if (sheetSelectorDialog.DialogResult)
      {
        currentMaterialWrapper.ReplacementMaterial = sheetSelectorDialog.SelectedMaterial;
      }
    }

    private void LaunchEdgingMaterialsGrid(ReplacementMaterialWrapper currentMaterialWrapper)
    {
      // Unlike the sheet and hardware selectors, the edging selector is also given the Edging list
      // from the materials group.
      var edgingSelectorDialog = _edgingMaterialSelectorViewDialogFactory.Create(currentMaterialWrapper, _materialsGroup.Edging);
      if (edgingSelectorDialog.DialogResult)
        currentMaterialWrapper.ReplacementMaterial = edgingSelectorDialog.SelectedMaterial;
    }

    private void LaunchHardwareMaterialsGrid(ReplacementMaterialWrapper currentMaterialWrapper)
    {
      // The hardware factory shows its view modally inside Create, so DialogResult here already
      // reflects how the user closed it.
      var hardwareSelectorDialog = _hardwareMaterialSelectorViewDialogFactory.Create(currentMaterialWrapper);
      if (hardwareSelectorDialog.DialogResult)
      {
        currentMaterialWrapper.ReplacementMaterial = hardwareSelectorDialog.SelectedMaterial;
      }
    }
    
    /// <summary>
    /// MissingMissingMaterialTextReplacements reads DialogResult afterwards and only calls
    /// GetReplacements when it is true.
    /// </summary>
    private void Ok(object ignored)
    {
      DialogOk();
    }

    private void Cancel(object ignored)
    {
      DialogCancel();
    }
  }
}
