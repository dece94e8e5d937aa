/*
 * Holds one input item read from job XML as a set of values fixed at construction. Each edge and
 * the item's material carry a UID plus a separate name fallback string. Numeric fields keep the
 * raw types they are given: rotation, holes and groove are ints, not flags or enums.
 */
using System;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Metrics;
using LorlaLia.Languages;

namespace LorlaLia.Domain.Job.Xml {
    public class XmlInputItem {
        /// <summary>
        /// Copies each argument straight into the property of the same name, with no checks. Nulls,
        /// empty strings, zero or negative sizes and quantities are all stored exactly as given, so
        /// callers must validate before constructing.
        /// </summary>
        public XmlInputItem(
            string type, 
            string uid, 
            string name, 
            double width, 
            double height, 
            int canRotate, 
            int quantity, 
            string edgeLength1MaterialUID, 
            string edgeLength2MaterialUID, 
            string edgeWidth1MaterialUID, 
            string edgeWidth2MaterialUID, 
            string edgeLength1MaterialNameFallBack, 
            string edgeLength2MaterialNameFallBack, 
            string edgeWidth1MaterialNameFallBack, 
            string edgeWidth2MaterialNameFallBack, 
            int holes, 
            int groove, 
            string notes, 
            string reportTags, 
            string materialUID, 
            string materialNameFallBack, 
            string note1, 
            string note2, 
            string note3, 
            string note4, 
            string group, 
            bool includeEdgingThickness) {

            // The order of these assignments does not matter, since no property reads another.
            Type = type;
            UID = uid;
            Name = name;
            Width = width;
            Height = height;
            CanRotate = canRotate;
            Quantity = quantity;
            EdgeLength1MaterialUID = edgeLength1MaterialUID;
            EdgeLength2MaterialUID = edgeLength2MaterialUID;
            EdgeWidth1MaterialUID = edgeWidth1MaterialUID;
            EdgeWidth2MaterialUID = edgeWidth2MaterialUID;
            EdgeLength1MaterialNameFallBack = edgeLength1MaterialNameFallBack;
            EdgeLength2MaterialNameFallBack = edgeLength2MaterialNameFallBack;
            EdgeWidth1MaterialNameFallBack = edgeWidth1MaterialNameFallBack;
            EdgeWidth2MaterialNameFallBack = edgeWidth2MaterialNameFallBack;
            Holes = holes;
            Groove = groove;
            Notes = notes;
            ReportTags = reportTags;
            MaterialUID = materialUID;
            MaterialNameFallBack = materialNameFallBack;
            Note1 = note1;
            Note2 = note2;
            Note3 = note3;
            Note4 = note4;
            Group = group;
            IncludeEdgingThickness = includeEdgingThickness;
        }

        /// <summary>
        /// Setters are private, so after construction the item's values cannot be changed from
        /// outside the class.
        /// </summary>
        public string Type { get; private set; }
        public string UID { get; private set; }
        public string Name { get; private set; }
        /// <summary>
        /// Width and Height are doubles and are not compared here, so nothing guarantees which of
        /// the two is the larger side.
        /// </summary>
        public double Width { get; private set; }
        public double Height { get; private set; }
        /// <summary>
        /// An int rather than a bool, so any integer value passes through unchanged and readers
        /// must decide how to interpret it.
        /// </summary>
        public int CanRotate { get; private set; }
        public int Quantity { get; private set; }
        /// <summary>
        /// The four edges are named Length1, Length2, Width1 and Width2, and each has a matching
        /// NameFallBack property below.
        /// </summary>
        public string EdgeLength1MaterialUID { get; private set; }
        public string EdgeLength2MaterialUID { get; private set; }
        public string EdgeWidth1MaterialUID { get; private set; }
        public string EdgeWidth2MaterialUID { get; private set; }
        public string EdgeLength1MaterialNameFallBack { get; private set; }
        public string EdgeLength2MaterialNameFallBack { get; private set; }
        public string EdgeWidth1MaterialNameFallBack { get; private set; }
        public string EdgeWidth2MaterialNameFallBack { get; private set; }
        public int Holes { get; private set; }
        public int Groove { get; private set; }
        public string Notes { get; private set; }
        public string ReportTags { get; private set; }
        public string MaterialUID { get; private set; }
        public string MaterialNameFallBack { get; private set; }
        public string Note1 { get; private set; }
        public string Note2 { get; private set; }
        public string Note3 { get; private set; }
        public string Note4 { get; private set; }
        public string Group { get; private set; }
        /// <summary>
        /// Carried through as given; nothing in this class uses it to adjust Width or Height.
        /// </summary>
        public bool IncludeEdgingThickness { get; private set;}
    }
}
