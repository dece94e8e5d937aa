/*
 * Holds one piece of text cut out by StringSegmenter together with its SegmentKind; the
 * constructor sets both values, and the properties can change them later.
 */
using System;

namespace EmbeddedResources
{
    class Segment
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string value;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private SegmentKind type;

        public Segment(SegmentKind kind, string value)
        {
            this.Value = value;
            this.Type = kind;
        }

        public string Value
        {
            get { return this.value; }
            set { this.value = value; }
        }

        public SegmentKind Type
        {
            get { return this.type; }
            set { this.type = value; }
        }

    }
}
