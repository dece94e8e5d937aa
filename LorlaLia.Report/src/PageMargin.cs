/*
 * A mutable holder for left, top, right and bottom page margins. Each starts at zero.
 */
using LorlaLia.Report.Interfaces;

namespace LorlaLia.Report {
    public class PageMargin : IPageMargin {
        public PageMargin() {
        }

        public float Left { get; set; }
        public float Top { get; set; }
        public float Right { get; set; }
        public float Bottom { get; set; }
    }
}
