using System;
using System.Collections.Generic;
using LorlaLia.Domain.GeneratedItems.Interfaces;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.InputItems.Interfaces
{
    /// <summary>
    /// A piece of the job that is cut or bought, as opposed to a group.
    /// </summary>
    public interface IJobInputItem : IDisplayItem
    {
        /// <summary>
        /// The pieces this item puts on the optimizer's list.
        /// </summary>
        IGeneratedItems CreateRawMaterialsList();

        string MaterialUID { get; }
        string MaterialTag { get; }
        IEnumerable<IPieceLayoutInfo> LayoutInfo { get; set; }
        IJobInputItemOptimizationsDetails OptimizationDetails { get; }
        void UpdateLayoutDetails(string symbol, string description);
        IReplacementMaterialsGroupAsText GetMissingMaterials();
        IReplacementMaterialsGroupAsText GetAllMaterialsGroupAsText();
        void ReplaceMaterialsMatchingID(string previousMaterialID, string newMaterialID, Type materialType, string originalName);
        bool TryChangeMaterialByTag(IJobInputItem item, IMaterialTagWrapper tag, string replacementMaterialUid);
        bool TryChangeItemSize(IJobInputItem item, ISizeReplacementWrapper replacement);
        IReportColumns GetReportColumns();
        IEnumerable<IReportColumns> GetLinkedPluginReportColumns();
    }
}
