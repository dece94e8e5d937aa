/*
 * Holds the edging material UIDs for a panel's two length edges and two width edges, and resolves
 * them through the injected edging-material store. The names feed a localised summary through
 * PanelLengthWidthDescriptions. The thicknesses are summed per pair, so callers can allow for
 * edging along the widths or along the lengths. Every lookup happens on each property read, so
 * results follow UID changes without any cached state.
 */
using System;
using LorlaLia.Domain.Materials.Interfaces;

namespace LorlaLia.InputItems.Plugins.Panel
{
    public class PanelEdging
    {
        private readonly IQueryableMaterials<IEdgingMaterial> _edgingMaterials;

        public PanelEdging(IQueryableMaterials<IEdgingMaterial> edgingMaterials)
        {
            _edgingMaterials = edgingMaterials;
            // Starting with empty UIDs means a freshly made edging reports zero thickness on all
            // four sides.
            Width1Uid = string.Empty;
            Width2Uid = string.Empty;
            Length1Uid = string.Empty;
            Length2Uid = string.Empty;
        }

        public string Length1Uid { get; set; }
        public string Length2Uid { get; set; }
        public string Width1Uid { get; set; }
        public string Width2Uid { get; set; }

        public string EdgingDisplay
        {
            // An unknown UID gives an empty name here, which the description then shows as a dash.
            get { return PanelLengthWidthDescriptions.GetDescription(Length1MaterialName, Length2MaterialName, Width1MaterialName, Width2MaterialName); }
        }

        public string Length1MaterialName
        {
            get
            {
                var uid = Length1Uid;
                return CanGetMaterialName(uid);
            }
        }

        public string Length2MaterialName
        {
            get
            {
                var uid = Length2Uid;
                return CanGetMaterialName(uid);
            }
        }

        public string Width1MaterialName
        {
            get
            {
                var uid = Width1Uid;
                return CanGetMaterialName(uid);
            }
        }

        public string Width2MaterialName
        {
            get
            {
                var uid = Width2Uid;
                return CanGetMaterialName(uid);
            }
        }

        /// <summary>
        /// The store is asked first, so a UID it cannot resolve yields an empty name instead of a
        /// lookup on a missing material.
        /// </summary>
        private string CanGetMaterialName(string uid)
        {
            if (!_edgingMaterials.CanGetMaterialByUID(uid))
                return String.Empty;
            return GetMaterialName(uid);
        }

        private string GetMaterialName(string uid)
        {
            return _edgingMaterials.GetMaterialByUID(uid).Name;
        }

        private double Width2Thickness
        {
            get
            {
                // An empty UID counts as no edging and adds 0 without asking the store; a UID that
                // the store resolves to null also adds 0.
                if (!CanGetThickness(Width2Uid))
                    return 0.0;
                var material = _edgingMaterials.GetMaterialByUID(Width2Uid);
                return (material != null) ? material.Thickness : 0.0;
            }
        }
        
        private double Width1Thickness
        {
            get
            {
                if (!CanGetThickness(Width1Uid))
                    return 0.0;
                var material = _edgingMaterials.GetMaterialByUID(Width1Uid);
                return (material != null) ? material.Thickness : 0.0;
            }
        }

        /// <summary>
        /// Sum of both width edges: for example, 1.0 on width 1 and no edging on width 2 gives 1.0
        /// + 0.0 = 1.0.
        /// </summary>
        public double TotalEdgingWidthsThickness
        {
            get
            {
                double thickness = Width1Thickness;
                thickness += Width2Thickness;
                return thickness;
            }
        }

        private bool CanGetThickness(string uid)
        {
            if (string.IsNullOrEmpty(uid))
                return false;
            return true;
        }

        /// <summary>
        /// The same rule applies to the two length edges: 2.0 on length 1 and 0.5 on length 2 give
        /// 2.5.
        /// </summary>
        public double TotalEdgingLengthsThickness
        {
            get
            {
                double thickness = Length1Thickness;
                thickness += Length2Thickness;
                return thickness;
            }
        }
        
        private double Length2Thickness
        {
            get
            {
                if (!CanGetThickness(Length2Uid))
                    return 0.0;
                var material = _edgingMaterials.GetMaterialByUID(Length2Uid);
                return (material != null) ? material.Thickness : 0.0;
            }
        }
    
        private double Length1Thickness
        {
            get
            {
                if (!CanGetThickness(Length1Uid))
                    return 0.0;
                var material = _edgingMaterials.GetMaterialByUID(Length1Uid);
                return (material != null) ? material.Thickness : 0.0;
            }
        }
    }

}
