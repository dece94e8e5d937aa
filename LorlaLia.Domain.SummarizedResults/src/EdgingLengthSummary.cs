namespace LorlaLia.Domain.SummarizedResults
{
    using System.Diagnostics;
    using Interfaces;

    /// <summary>
    /// Totals for one edging material, changed only through AddTo.
    /// </summary>
    public class EdgingLengthSummary : IEdgingLengthSummary
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private double _length;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _materialUid;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private double _quantity;

        public EdgingLengthSummary(string materialUid)
        {
            Length = 0.0;
            MaterialUid = materialUid;
            Quantity = 0.0;
        }

        /// <summary>
        /// Gets the length of edging
        /// </summary>
        public double Length
        {
            get { return _length; }
            private set { _length = value; }
        }

        /// <summary>
        /// Gets the material UID of this edging
        /// </summary>
        public string MaterialUid
        {
            get { return _materialUid; }
            private set { _materialUid = value; }
        }

        /// <summary>
        /// Gets the quantity of this edging required
        /// </summary>
        public double Quantity
        {
            get { return _quantity; }
            private set { _quantity = value; }
        }

        /// <summary>
        /// Adds a length to the total
        /// </summary>
        /// <param name="lengthToAdd">Length to add</param>
        /// <param name="quantity">Quantity to add</param>
        public void AddTo(double lengthToAdd, double quantity)
        {
            // Length holds total run length, not per-piece length: adding 600 with quantity 2,
            // then 400 with quantity 1, gives Length 1600 and Quantity 3.
            Length = Length + (lengthToAdd * quantity);
            // Quantity counts pieces, so it may be fractional if callers pass fractional
            // quantities.
            Quantity = Quantity + quantity;;
        }
    }
}
