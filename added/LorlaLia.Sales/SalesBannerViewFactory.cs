namespace LorlaLia.Sales.Implementations
{
    /// <summary>
    /// Holds the view model of the main window's sale banner.
    /// </summary>
    public class SalesBannerViewFactory
    {
        public SalesBannerViewModel SalesBannerViewModel { get; } = new SalesBannerViewModel();
    }
}
