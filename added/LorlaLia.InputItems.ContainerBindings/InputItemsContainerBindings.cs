using System;
using System.IO;
using Autofac;
using LorlaLia.InputItems.Interfaces;

namespace LorlaLia.InputItems.ContainerBindings
{
    public class InputItemsContainerBindings : Module
    {
        /// <summary>
        /// The panel plug-in, loaded from the input items folder the way the plug-in finder loads it,
        /// so the two share one copy of the assembly.
        /// </summary>
        private const string PanelPlugin = "InputItems/LorlaLia.InputItems.Plugins.Panel.dll";

        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<NotSupportedInputItemDetailsFactory>().As<INotSupportedInputItemDetailsFactory>().SingleInstance();
            builder.RegisterType<ReportColumns>().As<IReportColumns>();
            builder.RegisterType<InputItemReportGroupingFactory>().As<IInputItemReportGroupingFactory>().SingleInstance();

            // The panel sizes are changed in bulk by the panel plug-in's changer, made when it is
            // first asked for.
            builder.Register(context => (IJobInputItemSizeMassChanger)Activator.CreateInstance(
                    System.Reflection.Assembly.LoadFile(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, PanelPlugin))
                        .GetType("LorlaLia.InputItems.Plugins.Panel.JobInputItemSizeMassChanger", true)))
                .As<IJobInputItemSizeMassChanger>().SingleInstance();
        }
    }
}
