using System;
using System.Linq;
using Autofac;
using Autofac.Core;
using Container.Tests;
using LorlaLia.OptimizationRender;
using LorlaLia.OptimizationRender.BaseRenderers;
using LorlaLia.OptimizationRender.Interfaces;
using Xunit;

namespace App.Tests
{
    /// <summary>
    /// The program's container as ContainerFactory builds it, without its WPF application: the
    /// modules in its order, the stand-ins of Container.Tests for what the main program registers,
    /// and the optimization render classes it registers by name.
    /// </summary>
    public class AppContainerTests : IDisposable
    {
        private readonly ProgramContainer _program = new ProgramContainer();

        public void Dispose()
        {
            _program.Dispose();
        }

        private static void RegisterRender(ContainerBuilder builder)
        {
            foreach (var module in MainProgram.ModulesOfTheStart()) builder.RegisterModule(module);
            foreach (var type in new[] { typeof(SheetPanelsFactory), typeof(RenderRectFactory), typeof(SheetPanelDimensionRendererFactory),
                         typeof(SheetPanelNameRendererFactory), typeof(SheetPanelRendererFactory), typeof(SheetPanelEdgingRendererFactory),
                         typeof(SheetPanelGroovingRendererFactory), typeof(SheetPanelHolesRendererFactory), typeof(OptimizationRenderFactory),
                         typeof(PanelLabelTextDeterminer), typeof(BaseRendererFactory) })
                builder.RegisterType(type).AsSelf().SingleInstance();
            builder.RegisterType<OptimizationRenderSettings>().As<IOptimizationRenderSettings>().SingleInstance();
            builder.RegisterType<EdgingDashPatterns>().As<IEdgingDashPatterns>().SingleInstance();
        }

        /// <summary>
        /// Resolves every service the start's modules register, each with what it takes.
        /// </summary>
        [Fact]
        public void EveryServiceOfTheStartModules_IsResolved()
        {
            var builder = new ContainerBuilder();
            foreach (var module in MainProgram.ModulesOfTheStart()) builder.RegisterModule(module);
            var services = builder.Build().ComponentRegistry.Registrations.SelectMany(r => r.Services).OfType<TypedService>()
                .Select(s => s.ServiceType).ToList();
            using (var container = _program.Start(standIns: RegisterRender))
            {
                var failures = services.Where(service => Record.Exception(() => container.Resolve(service)) != null)
                    .Select(service => service.Name + ": " + Record.Exception(() => container.Resolve(service)).GetBaseException().Message).ToList();

                Assert.True(failures.Count == 0, string.Join("\n", failures));
            }
        }
    }
}
