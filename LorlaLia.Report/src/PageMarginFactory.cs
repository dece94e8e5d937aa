/*
 * Supplies a new PageMargin on every call, with all four margins at zero.
 */
using LorlaLia.Report.Interfaces;

namespace LorlaLia.Report {
    public class PageMarginFactory : IPageMarginFactory {
        public PageMarginFactory() {
        }

        public IPageMargin Create() {
            return new PageMargin();
        }
    }
}
