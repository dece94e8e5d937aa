/*
 * Holds the input-item panel options as a mutable set of values: two piece size minimums, two
 * integer type codes, three visibility flags and three grooving defaults kept as text. Every
 * property reads or writes its own backing field with no checks, so whatever a caller stores is
 * returned exactly.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Settings.Entity
{
    public class InputItemPanelSettings : IInputItemPanelSettings
    {
        /// <summary>
        /// Hiding the backing fields from the debugger leaves only the properties in watch windows,
        /// so each value appears once.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private double _minPieceLength;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private double _minPieceWidth;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _pieceEdgingType;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _pieceRotationType;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _panelShowEdgingFields;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _panelShowHolesFields;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _panelShowGroovingFields;

        /// <summary>
        /// The grooving defaults are strings and are never parsed here, so text that is not a
        /// number is accepted; they start as null until set.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _defaultGroovingDepth;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _defaultGroovingOffset;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _defaultGroovingWidth;

        /// <summary>
        /// Leaves every field at its language default: 0 for the doubles and ints, false for the
        /// flags and null for the strings.
        /// </summary>
        public InputItemPanelSettings()
        {
        }

        /// <summary>
        /// There is no range check, so a negative or zero minimum is stored as given.
        /// </summary>
        public double MinPieceLength
        {
            get { return _minPieceLength; }
            set { _minPieceLength = value; }
        }

        public double MinPieceWidth
        {
            get { return _minPieceWidth; }
            set { _minPieceWidth = value; }
        }

        /// <summary>
        /// Type codes are plain ints, stored without any check against a set of allowed values.
        /// </summary>
        public int PieceEdgingType
        {
            get { return _pieceEdgingType; }
            set { _pieceEdgingType = value; }
        }

        public int PieceRotationType
        {
            get { return _pieceRotationType; }
            set { _pieceRotationType = value; }
        }

        public bool PanelShowEdgingFields
        {
            get { return _panelShowEdgingFields; }
            set { _panelShowEdgingFields = value; }
        }

        public bool PanelShowHolesFields
        {
            get { return _panelShowHolesFields; }
            set { _panelShowHolesFields = value; }
        }

        public bool PanelShowGroovingFields
        {
            get { return _panelShowGroovingFields; }
            set { _panelShowGroovingFields = value; }
        }

        public string DefaultGroovingDepth
        {
            get { return _defaultGroovingDepth; }
            set { _defaultGroovingDepth = value; }
        }

        public string DefaultGroovingOffset
        {
            get { return _defaultGroovingOffset; }
            set { _defaultGroovingOffset = value; }
        }

        public string DefaultGroovingWidth
        {
            get { return _defaultGroovingWidth; }
            set { _defaultGroovingWidth = value; }
        }
    }
}
