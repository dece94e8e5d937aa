/*
 * Every Create call returns a new SheetServices, and each one is built with the environment
 * captured by the constructor.
 */
using LorlaLia.Infrastructure.Interfaces;

namespace LorlaLia.InputItems.Plugins.Panel
{
    public class SheetServicesFactory : ISheetServicesFactory
    {
        private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;

        public SheetServicesFactory(ILorlaLiaEnvironment lorlaLiaEnvironment)
        {
            _lorlaLiaEnvironment = lorlaLiaEnvironment;
        }

        public ISheetServices Create()
        {
            return new SheetServices(_lorlaLiaEnvironment);
        }
    }
}
