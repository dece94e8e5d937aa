/*
 * Implements every job-item member with fixed neutral results. Validation checks succeed with
 * empty messages, size changes are refused, and material queries return null or a new
 * GeneratedItems. Replacement and reset calls do nothing. Only UID, Parent and the publicly
 * settable properties ever change; each privately set display property keeps its default because
 * nothing in the class assigns it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media;
using LorlaLia.Domain.GeneratedItems;
using LorlaLia.Domain.GeneratedItems.Interfaces;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.InputItems.Interfaces;
using LorlaLia.InputItems.Resx;
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.InputItems
{
  public class TestlInputItem : JobInputItemBase
  {
    /// <summary>
    /// UID is the only value set at construction, so Dimensions, MaterialName, IconSource and the
    /// other private-set properties stay null.
    /// </summary>
    public TestlInputItem(string uid)
    {
		UID = uid;
    }

    public int Priority { get; set; }

    public IEnumerable<IPieceLayoutInfo> LayoutInfo { get; set; }

    public ImageSource IconSource { get; private set; }

    /// <summary>
    /// This is never assigned and Validate is empty, so it stays false for every instance.
    /// </summary>
    public bool IsValid { get; private set; }

    public bool IsSelected { get; set; }

    public string Note1 { get; set; }

    public string Note2 { get; set; }

    public string Note3 { get; set; }

    public string Note4 { get; set; }

    public string Dimensions { get; private set; }

    public string EdgingDisplay { get; private set; }

    public string HolesDisplay { get; private set; }

    public string GroovingDisplay { get; private set; }

    public string MaterialName { get; private set; }

    public string LastKnownMaterialName { get; private set; }

    public IJobInputItemFactory JobInputItemFactory { get; set; }

    public void Validate()
    {
    }

    public string MaterialUID { get; private set; }

    public string MaterialTag { get; private set; }

    public string Icon { get; private set; }

    public string CanRotateText { get; private set; }

    public bool ValidateQuantity(out string errorMessage)
    {
      errorMessage = string.Empty;
      return true;
    }

    /// <summary>
    /// Always returns false, and neither the item nor the replacement is touched.
    /// </summary>
    public bool TryChangeItemSize(IJobInputItem item, ISizeReplacementWrapper replacement)
    {
      return false;
    }

    public bool ValidateHeight(LorlaLia.Settings.Interfaces.Entity.ISettingsMiscWrapper settingsMiscWrapper, out string errorMessage)
    {
      errorMessage = string.Empty;
      return true;
    }

    public string InputItemTypeIdentifier
    {
      // The text comes from the resource strings, so the identifier follows the current UI culture
      // rather than being fixed.
      get { return Strings.TestlInputItem_SETTINGS_HEADER; }
    }

    public IGeneratedItems CreateRawMaterialsList()
    {
      return new GeneratedItems();
    }

    public string CreateClipboardText(int index, int parentId)
    {
      return string.Empty;
    }

    /// <summary>
    /// Returns null rather than an empty group.
    /// </summary>
    public IReplacementMaterialsGroupAsText GetMissingMaterials()
    {
      return null;
    }

    public void ReplaceMaterialsMatchingID(string previousMaterialID, string newMaterialID, Type materialType, string originalName)
    {
    }

    public void ReplaceMaterialsMatchingName(string previousMaterialName, string newMaterialID, Type materialType)
    {
    }

    public void ResetOptimizationDetails()
    {
    }

    public string ImportID { get; set; }

    public string ImportParentID { get; set; }

    public IDisplayItem Parent { get; private set; }

    public Level Level { get; private set; }

    /// <summary>
    /// This is the only place Parent changes; Level is never assigned here, so it keeps its
    /// default.
    /// </summary>
    public void SetParent(IDisplayItem parent)
    {
      Parent = parent;
    }
  }
}
