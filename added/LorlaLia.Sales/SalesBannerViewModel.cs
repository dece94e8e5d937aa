namespace LorlaLia.Sales.Implementations
{
    public class SalesBannerViewModel
    {
    }
}
