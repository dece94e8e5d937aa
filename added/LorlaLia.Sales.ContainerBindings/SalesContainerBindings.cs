using Autofac;
using LorlaLia.Sales.Implementations;

namespace LorlaLia.Sales.ContainerBindings
{
    public class SalesContainerBindings : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<SalesBannerViewFactory>().AsSelf().SingleInstance();
        }
    }
}
