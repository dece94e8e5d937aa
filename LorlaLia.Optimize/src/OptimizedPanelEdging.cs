/*
 * Holds the edge-banding material UID for each of a panel's four sides. An empty string means that
 * side has no banding. The parameterless constructor sets all four sides empty. The other
 * constructor takes them in the order length1, length2, width1, width2. UsedEdgingMaterialUIDs
 * gives the distinct materials actually in use.
 */
namespace LorlaLia.Optimize
{
    using LorlaLia.Optimize.Interfaces;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;

    public class OptimizedPanelEdging : IOptimizedPanelEdging
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string optimizedPanelWidth1MaterialUID;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string optimizedPanelWidth2MaterialUID;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string optimizedPanelLength1MaterialUID;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string optimizedPanelLength2MaterialUID;

        /// <summary>
        /// Starting every side at string.Empty rather than null lets UsedEdgingMaterialUIDs skip
        /// all four sides of an unbanded panel.
        /// </summary>
        public OptimizedPanelEdging()
        {
            Length1MaterialUID = string.Empty;
            Length2MaterialUID = string.Empty;
            Width1MaterialUID = string.Empty;
            Width2MaterialUID = string.Empty;
        }

        /// <summary>
        /// Values are stored as given, so a caller passing null gets null back from the property.
        /// </summary>
        public OptimizedPanelEdging(string length1Uid, string length2Uid, string width1Uid, string width2Uid)
        {
            Length1MaterialUID = length1Uid;
            Length2MaterialUID = length2Uid;
            Width1MaterialUID = width1Uid;
            Width2MaterialUID = width2Uid;
        }

        public string Width1MaterialUID
        {
            get => optimizedPanelWidth1MaterialUID;
            private set => optimizedPanelWidth1MaterialUID = value;
        }

        public string Width2MaterialUID
        {
            get => optimizedPanelWidth2MaterialUID;
            private set => optimizedPanelWidth2MaterialUID = value;
        }

        public string Length1MaterialUID
        {
            get => optimizedPanelLength1MaterialUID;
            private set => optimizedPanelLength1MaterialUID = value;
        }

        public string Length2MaterialUID
        {
            get => optimizedPanelLength2MaterialUID;
            private set => optimizedPanelLength2MaterialUID = value;
        }

        /// <summary>
        /// Builds a new list on every read. Only exact string.Empty is skipped, so a null UID still
        /// counts as used. For example, L1 "A", L2 "", W1 "A", W2 "B" yields A and B.
        /// </summary>
        public IEnumerable<string> UsedEdgingMaterialUIDs
        {
            get
            {
                var value = new List<string>();
                
                if (Length1MaterialUID != string.Empty) value.Add(Length1MaterialUID);
                if (Length2MaterialUID != string.Empty) value.Add(Length2MaterialUID);
                if (Width1MaterialUID != string.Empty) value.Add(Width1MaterialUID);
                if (Width2MaterialUID != string.Empty) value.Add(Width2MaterialUID);

                return value.Distinct();
            }
        }
    }
}
