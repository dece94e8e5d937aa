/*
 * A do-nothing input item that satisfies IDisplayItem and ICloneable while carrying the
 * not-supported item's type key. Its queries answer with empty collections, empty text or success
 * instead of real data. The only state is in the properties callers can set, the parent link and
 * the factory that Copy uses. The display, material, icon and validity properties have private
 * setters that nothing here assigns, so they read as null or false.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Media;
using LorlaLia.Domain.GeneratedItems;
using LorlaLia.Domain.GeneratedItems.Interfaces;
using LorlaLia.Domain.Materials;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.InputItems.Interfaces;
using LorlaLia.Languages;
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.InputItems
{
    public class NullInputItem : JobInputItemBase, IDisplayItem, ICloneable
    {
        #region Properties

        [ExcludeFromCodeCoverage]
        public int Priority { get; set; }

        [ExcludeFromCodeCoverage]
        public IEnumerable<IPieceLayoutInfo> LayoutInfo { get; set; }

        [ExcludeFromCodeCoverage]
        public ImageSource IconSource { get; private set; }

        [ExcludeFromCodeCoverage]
        public bool IsValid { get; private set; }

        [ExcludeFromCodeCoverage]
        public bool IsSelected { get; set; }

        [ExcludeFromCodeCoverage]
        public string Note1 { get; set; }

        [ExcludeFromCodeCoverage]
        public string Note2 { get; set; }

        [ExcludeFromCodeCoverage]
        public string Note3 { get; set; }

        [ExcludeFromCodeCoverage]
        public string Note4 { get; set; }

        [ExcludeFromCodeCoverage]
        public string Dimensions { get; private set; }

        [ExcludeFromCodeCoverage]
        public string EdgingDisplay { get; private set; }

        [ExcludeFromCodeCoverage]
        public string HolesDisplay { get; private set; }

        [ExcludeFromCodeCoverage]
        public string GroovingDisplay { get; private set; }

        [ExcludeFromCodeCoverage]
        public string MaterialName { get; private set; }

        [ExcludeFromCodeCoverage]
        public string LastKnownMaterialName { get; private set; }

        public IJobInputItemFactory JobInputItemFactory { get; set; }

        #endregion

        /// <summary>
        /// Nothing is checked and no property changes, IsValid included.
        /// </summary>
        public void Validate()
        {
            // does nothing
        }

        #region IDisplayItem Members

        public string MaterialUID { get; private set; }

        public string Icon { get; private set; }

        public string CanRotateText { get; private set; }

        public bool ValidateQuantity(out string errorMessage)
        {
            // Any quantity passes, with an empty message, so callers never receive an error from
            // this item.
            errorMessage = string.Empty;
            return true;
        }

        #endregion

        /// <summary>
        /// Reuses the not-supported item's key, so this item reports the same type identifier as
        /// that item.
        /// </summary>
        public string InputItemTypeIdentifier { get { return NotSupportedItemDetails.InputUniqueKey; } }

        public IGeneratedItems CreateRawMaterialsList() { return new GeneratedItems(); }

        public IEnumerable<IEnumerable<object>> CreateExportItems(int index, int parentId)
        {
            // The result holds one row with no values, not an empty sequence, so a caller that
            // counts rows gets one.
            var items = new List<object>();
            return new List<IEnumerable<object>> { items };
        }

        public string CreateClipboardText(int index, int parentid) { return ""; }

        public IReplacementMaterialsGroupAsText GetMissingMaterials() { return new ReplacementMaterialsGroupAsText(); }

        public IReplacementMaterialsGroupAsText GetAllMaterialsGroupAsText() { return new ReplacementMaterialsGroupAsText(); }

        /// <summary>
        /// Both replace methods ignore their arguments, so material replacement never changes this
        /// item.
        /// </summary>
        public void ReplaceMaterialsMatchingID(string previousMaterialID, string newMaterialID, Type materialType, string originalName) { }

        public void ReplaceMaterialsMatchingName(string previousMaterialName, string newMaterialID, Type materialType) { }

        public Interfaces.IReportColumns GetReportColumns() { return new ReportColumns(); }

        /// <summary>
        /// An empty list of the concrete ReportColumns type, returned through the covariant
        /// IEnumerable of the interface type.
        /// </summary>
        public IEnumerable<Interfaces.IReportColumns> GetLinkedPluginReportColumns() { return new List<ReportColumns>(); }

        public void SetParent(IDisplayItem parent)
        {
            // Passing null clears the parent again, which returns Level to Ungrouped.
            Parent = parent;
        }

        public IDisplayItem Copy()
        {
            // The copy is made entirely by the factory, so JobInputItemFactory must be assigned
            // first; if it is null this throws NullReferenceException.
            return JobInputItemFactory.CreateNewItemOffExisting(this);
        }

        public void ResetOptimizationDetails()
        {
        }

        public void Refresh()
        {
        }

        public object Clone()
        {
            // MemberwiseClone copies field values only, so the clone shares its Parent, LayoutInfo
            // and JobInputItemFactory references with this item.
            return MemberwiseClone();
        }

        public string ImportID { get; set; }

        public string ImportParentID { get; set; }

        public string RootParentUID { get; set; }

        public IDisplayItem Parent { get; private set; }

        /// <summary>
        /// An item with no parent counts as ungrouped; once SetParent gives it a parent, it is
        /// reported as a child.
        /// </summary>
        public Level Level { get { return Parent == null ? Level.Ungrouped : Level.Child; } }
    }
}
