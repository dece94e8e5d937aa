/*
 * Holds one piece's cutting input. The constructor copies sizes, quantity, rotation option,
 * priority and identifiers into read-only properties, and groups the edging, grooving and hole
 * strings into their own objects. Length and Width start as given and can later be reduced by
 * edging thickness, while the BeforeEdging values keep their constructor values. Layout records
 * and the symbol index are added after construction.
 */
using LorlaLia.Optimize.Interfaces;
using System.Collections.Generic;

namespace LorlaLia.Optimize
{
    public class OptimizationInputPiece : IOptimizationInputPiece
    {
        /// <summary>
        /// Layout records added after construction, kept in insertion order.
        /// </summary>
        private readonly List<IPieceLayoutInfo> layoutInfo;

        /// <summary>
        /// Length and width come first but are stored in the reverse order below; side-specific
        /// strings are only passed through.
        /// </summary>
        public OptimizationInputPiece(string generatedPanelUID, double length, double width, double lengthBeforeEdging,
            double widthBeforeEdging, int quantity, int priority, CanRotateOptions overrideMaterialGrainRotation, string name,
            string edgeLength1MaterialUid, string edgeLength2MaterialUid, string edgeWidth1MaterialUid,
            string edgeWidth2MaterialUid, int symbolIndex, string materialUid, string inputItemUID, string notes, string holesWidth1, string holesWidth2,
            string holesLength1, string holesLength2, string groovingWidth1, string groovingWidth2, string groovingLength1, string groovingLength2,
            string rootParentUID)
        {
            InputItemUID = inputItemUID;
            GeneratedPanelUID = generatedPanelUID;
            Width = width;
            Length = length;
            WidthBeforeEdging = widthBeforeEdging;
            LengthBeforeEdging = lengthBeforeEdging;
            Quantity = quantity;
            OverrideMaterialGrainRotation = overrideMaterialGrainRotation;
            Priority = priority;
            Name = name;
            SymbolIndex = symbolIndex;
            MaterialUid = materialUid;
            Notes = notes;
            RootParentUID = rootParentUID;
            HolesLength1 = holesLength1;
            HolesLength2 = holesLength2;
            HolesWidth1 = holesWidth1;
            HolesWidth2 = holesWidth2;

            // Edging and grooving strings exist only in these objects, while hole strings are also
            // kept as flat properties.
            Edging = new OptimizationInputPieceEdging(edgeLength1MaterialUid, edgeLength2MaterialUid, edgeWidth1MaterialUid, edgeWidth2MaterialUid);
            Grooving = new OptimizationInputPieceGrooving(groovingLength1, groovingLength2, groovingWidth1, groovingWidth2);
            Holes = new OptimizationInputPieceHoles(holesLength1, holesLength2, holesWidth1, holesWidth2);

            // Starts empty so LayoutInfo is never null.
            layoutInfo = new List<IPieceLayoutInfo>();
        }

        /// <summary>
        /// Reduces Length, not a separate height value, and leaves LengthBeforeEdging untouched.
        /// For example, a Length of 600 with thickness 2 becomes 598. There is no guard, so each
        /// repeated call subtracts again.
        /// </summary>
        public void RemoveEdgingThicknessOffHeight(double thickness)
        {
            Length -= thickness;
        }

        /// <summary>
        /// Same rule for Width. A Width of 400 with thickness 1.5 becomes 398.5, and
        /// WidthBeforeEdging stays 400.
        /// </summary>
        public void RemoveEdgingThicknessOffWidth(double thickness)
        {
            Width = Width - thickness;
        }

        public string MaterialUid { get; private set; }
        public string GeneratedPanelUID { get; private set; }
        public string InputItemUID { get; private set; }
        public string RootParentUID { get; private set; }
        public double WidthBeforeEdging { get; private set; }
        public double Width { get; private set; }
        public double Length { get; private set; }
        public double LengthBeforeEdging { get; private set; }
        public int Quantity { get; private set; }
        public CanRotateOptions OverrideMaterialGrainRotation { get; private set; }
        public int Priority { get; private set; }
        public string Name { get; private set; }
        public string Notes { get; private set; }
        /// <summary>
        /// These copy the constructor's hole strings and match the values held in Holes.
        /// </summary>
        public string HolesWidth1 { get; private set; }
        public string HolesWidth2 { get; private set; }
        public string HolesLength1 { get; private set; }
        public string HolesLength2 { get; private set; }
        public IOptimizationInputPieceGrooving Grooving { get; private set; }
        public IOptimizationInputPieceHoles Holes { get; private set; }
        public IOptimizationInputPieceEdging Edging { get; private set; }
        public int SymbolIndex { get; private set; }
        /// <summary>
        /// Returns the internal list itself, typed as IEnumerable, so callers see later
        /// AddLayoutInformation calls.
        /// </summary>
        public IEnumerable<IPieceLayoutInfo> LayoutInfo
        {
            get { return layoutInfo; }
        }

        /// <summary>
        /// Replaces the symbolIndex given to the constructor.
        /// </summary>
        public void SetSymbols(int symbolIndex)
        {
            SymbolIndex = symbolIndex;
        }

        /// <summary>
        /// Appends without checking for duplicates or null.
        /// </summary>
        public void AddLayoutInformation(IPieceLayoutInfo layoutInfo)
        {
            this.layoutInfo.Add(layoutInfo);
        }
    }
}
