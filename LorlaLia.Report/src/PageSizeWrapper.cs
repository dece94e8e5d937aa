/*
 * Holds a page rectangle as IPageSize. The constructor copies the given rectangle, so later
 * changes to the caller's rectangle do not reach Size.
 */
using LorlaLia.Report.Interfaces;
using iTextSharp.text;

namespace LorlaLia.Report {
    public class PageSizeWrapper : IPageSize {
        public PageSizeWrapper(Rectangle size) {
            Size = new Rectangle(size);
        }

        public PageSizeWrapper(float llx, float lly, float urx, float ury)
            : this(new Rectangle(llx, lly, urx, ury)) {
        }

        public Rectangle Size { get; private set; }
    }
}
