/*
 * Represents one row of the main hardware table as four report columns: code, material, quantity
 * and notes. The constructor stores the columns, and the two methods expose them in that fixed
 * left-to-right order. GetHeaderWidths builds on GetOrderedColumns, so both methods always agree
 * on column order.
 */
using System.Collections.Generic;
using System.Linq;

using LorlaLia.InputItems.Interfaces;

namespace LorlaLia.Reports.HardwareReport
{
    public class MainTableRow
    {
        private readonly IReportColumn code;
        private readonly IReportColumn material;
        private readonly IReportColumn quantity;
        private readonly IReportColumn notes;

        public MainTableRow(IReportColumn code, IReportColumn material, IReportColumn quantity, IReportColumn notes)
        {
            this.code = code;
            this.material = material;
            this.quantity = quantity;
            this.notes = notes;
        }

        public IReportColumn Code
        {
            get
            {
                return this.code;
            }
        }

        public IReportColumn Material
        {
            get
            {
                return this.material;
            }
        }

        public IReportColumn Quantity
        {
            get
            {
                return this.quantity;
            }
        }

        public IReportColumn Notes
        {
            get
            {
                return this.notes;
            }
        }

        /// <summary>
        /// Builds a new four-element array on each call, so a caller that changes the returned
        /// array does not affect the row. Null columns are kept in their slots.
        /// </summary>
        public IEnumerable<IReportColumn> GetOrderedColumns()
        {
            var includedColumns = new IReportColumn[4];

            includedColumns[0] = this.Code;
            includedColumns[1] = this.Material;
            includedColumns[2] = this.Quantity;
            includedColumns[3] = this.Notes;

            return includedColumns;
        }

        /// <summary>
        /// The projection is lazy, so widths are read from the columns only when the result is
        /// enumerated. For example, columns with widths 10, 40, 8 and 30 yield 10, 40, 8, 30 in
        /// that order. A null column throws only at enumeration time.
        /// </summary>
        public IEnumerable<float> GetHeaderWidths()
        {
            var includedColumns = this.GetOrderedColumns();

            return includedColumns.Select(c => c.HeaderWidth);
        }
    }
}
