/*
 * Supplies page sizes wrapped in PageSizeWrapper: A4 from iText's predefined size, and two fixed
 * label sizes.
 */
using iTextSharp.text;
using LorlaLia.Report.Interfaces;

namespace LorlaLia.Report {
    public class PageSizeFactory : IPageSizeFactory {
        public PageSizeFactory() {
        }

        public IPageSize CreateA4() {
            Rectangle pageSize = PageSize.A4;
            return new PageSizeWrapper(pageSize);
        }

        public IPageSize Create60x40Label() {
            // Width and height are in points, with the lower-left corner at the origin.
            var pageSize = new Rectangle(113.38f, 170f);
            return new PageSizeWrapper(pageSize);
        }

        public IPageSize Create100x50Label() {
            var pageSize = new Rectangle(140f, 280f);
            return new PageSizeWrapper(pageSize);
        }
    }
}
