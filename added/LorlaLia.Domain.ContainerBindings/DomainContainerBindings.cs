using Autofac;
using LorlaLia.Domain.Customers;
using LorlaLia.Domain.Customers.Interfaces;
using LorlaLia.Domain.GeneratedItems;
using LorlaLia.Domain.GeneratedItems.Interfaces;
using LorlaLia.Domain.Grooving;
using LorlaLia.Domain.Grooving.Interfaces;
using LorlaLia.Domain.Holes;
using LorlaLia.Domain.Holes.Interfaces;
using LorlaLia.Domain.Job;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Domain.Job.Xml;
using LorlaLia.Domain.Materials;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Domain.SummarizedResults;
using LorlaLia.Domain.SummarizedResults.Interfaces;
using LorlaLia.Interfaces.Jobs;
using LorlaLia.Measurements;
using LorlaLia.Measurements.Interfaces;

namespace LorlaLia.Domain.ContainerBindings
{
    /// <summary>
    /// The job, its materials, generated items, customers, summarized results, measurements and the
    /// settings objects with their readers and writers. Shared state is one instance per container.
    /// </summary>
    public partial class DomainContainerBindings : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            RegisterJob(builder);
            RegisterMaterials(builder);
            RegisterGeneratedItems(builder);
            RegisterCustomers(builder);
            RegisterSummarizedResults(builder);
            RegisterMeasurements(builder);
            RegisterGroovingAndHoles(builder);
            RegisterSettings(builder);
        }

        /// <summary>
        /// One current job: its parts share one save state.
        /// </summary>
        private static void RegisterJob(ContainerBuilder builder)
        {
            builder.RegisterType<Job.Job>().As<IJob>().As<ILorlaLiaJob>().SingleInstance();
            builder.RegisterType<SaveState>().As<ISaveState>().SingleInstance();
            builder.RegisterType<OptimizationState>().As<IOptimizationState>().SingleInstance();
            builder.RegisterType<JobAddress>().As<IJobAddress>().SingleInstance();
            builder.RegisterType<JobClientDetails>().As<IJobClientDetails>().SingleInstance();
            builder.RegisterType<JobCharges>().As<IJobCharges>().SingleInstance();
            builder.RegisterType<JobDetails>().As<IJobDetails>().SingleInstance();

            builder.RegisterType<JobFactory>().As<IJobFactory>().SingleInstance();
            builder.RegisterType<JobDefaultData>().As<IJobDefaultData>().SingleInstance();
            builder.RegisterType<JobClientDefaultData>().As<IJobClientDefaultData>().SingleInstance();
            builder.RegisterType<JobDetailsDefaultData>().As<IJobDetailsDefaultData>().SingleInstance();
            builder.RegisterType<JobDeliveryAddressDefaultData>().As<IJobDeliveryAddressDefaultData>().SingleInstance();
            builder.RegisterType<JobChargesDefaultData>().As<IJobChargesDefaultData>().SingleInstance();
            builder.RegisterType<JobDefaultCodeGenerator>().As<IJobDefaultCodeGenerator>().SingleInstance();

            builder.RegisterType<JobLoadRepository>().As<IJobLoadRepository>().SingleInstance();
            builder.RegisterType<LorlaLia3JobSaveLorlaLia3Repository>().As<ILorlaLia3JobSaveRepository>().SingleInstance();
            builder.RegisterType<XmlJobRepositorySourceFactory>().As<IJobRepositorySourceFactory>().SingleInstance();
            builder.RegisterType<XmlFileJobRepositorySource>().As<IJobRepositorySource>().SingleInstance();
            builder.RegisterType<XmlFileJobRepositoryReader>().As<IXmlFileJobRepositoryReader>().SingleInstance();
            builder.RegisterType<XmlFileJobRepositoryLegacyReader>().As<IXmlFileJobRepositoryLegacyReader>().SingleInstance();
            builder.RegisterType<XmlFileJobRepositoryWriter>().As<IXmlFileJobRepositoryWriter>().SingleInstance();
            builder.RegisterType<XmlFileJobRepositoryReaderFactory>().AsSelf().SingleInstance();
            builder.RegisterType<XmlElementToInputItemConverter>().As<IXmlElementToInputItemConverter>().SingleInstance();
            builder.RegisterType<GroupInputItemGenerator>().As<IGroupInputItemGenerator>().SingleInstance();
        }

        /// <summary>
        /// The materials library: one collection per kind, loaded and saved by its repository.
        /// </summary>
        private static void RegisterMaterials(ContainerBuilder builder)
        {
            builder.RegisterType<SheetMaterials>().As<IMaterials<ISheetMaterial>>().SingleInstance();
            builder.RegisterType<EdgingMaterials>().UsingConstructor(typeof(IMaterialFactory<IEdgingMaterial>))
                .As<IMaterials<IEdgingMaterial>>().As<IQueryableMaterials<IEdgingMaterial>>().SingleInstance();
            builder.RegisterType<HardwareMaterials>().As<IMaterials<IHardwareMaterial>>().SingleInstance();
            builder.RegisterType<SheetMaterialFactory>().As<IMaterialFactory<ISheetMaterial>>().SingleInstance();
            builder.RegisterType<EdgingMaterialFactory>().As<IMaterialFactory<IEdgingMaterial>>().SingleInstance();
            builder.RegisterType<HardwareMaterialFactory>().As<IMaterialFactory<IHardwareMaterial>>().SingleInstance();
            builder.RegisterGeneric(typeof(UniqueMaterialNameGenerator<>)).As(typeof(IUniqueMaterialNameGenerator<>)).SingleInstance();

            builder.RegisterType<SheetMaterialRepository>().As<ISheetMaterialRepository>().SingleInstance();
            builder.RegisterType<EdgingMaterialRepository>().As<IEdgingMaterialRepository>().SingleInstance();
            builder.RegisterType<HardwareMaterialRepository>().As<IHardwareMaterialRepository>().SingleInstance();
            builder.RegisterType<XmlFileSheetMaterialRepositorySource>().As<ISheetMaterialRepositorySource>().SingleInstance();
            builder.RegisterType<XmlFileEdgingMaterialRepositorySource>().As<IEdgingMaterialRepositorySource>().SingleInstance();
            builder.RegisterType<XmlFileHardwareMaterialRepositorySource>().As<IHardwareMaterialRepositorySource>().SingleInstance();

            builder.RegisterType<MaterialsGroup>().As<IMaterialsGroup>().SingleInstance();
            builder.RegisterType<MaterialsGroupFactory>().As<IMaterialsGroupFactory>().SingleInstance();
            builder.RegisterType<EdgingMaterialsWithNoneFactory>().As<IEdgingMaterialsWithNoneFactory>().SingleInstance();
            builder.RegisterType<MissingSheetMaterialsIdentifier>().As<IMissingSheetMaterialsIdentifier>().SingleInstance();
            builder.RegisterType<MissingEdgingMaterialsIdentifier>().As<IMissingEdgingMaterialsIdentifier>().SingleInstance();
            builder.RegisterType<MissingHardwareMaterialsIdentifier>().As<IMissingHardwareMaterialsIdentifier>().SingleInstance();
            builder.RegisterType<MissingMaterialsFactory>().As<IMissingMaterialsFactory>().SingleInstance();
            builder.RegisterType<ReplacementMaterialsGroupAsText>().As<IReplacementMaterialsGroupAsText>().SingleInstance();
            builder.RegisterType<SelectMaterial>().As<ISelectMaterial>().SingleInstance();
            builder.RegisterType<NotSelectedEdgingMaterial>().As<INotSelectedEdgingMaterial>().SingleInstance();
        }

        private static void RegisterGeneratedItems(ContainerBuilder builder)
        {
            builder.RegisterType<GeneratedItemsFactory>().As<IGeneratedItemsFactory>().SingleInstance();
            builder.RegisterType<GeneratedItemFactories>().As<IGeneratedItemFactories>().SingleInstance();
            builder.RegisterType<GeneratedPanelItemFactory>().As<IGeneratedItemPanelFactory>().SingleInstance();
            builder.RegisterType<GeneratedItemEdgingFactory>().As<IGeneratedItemEdgingFactory>().SingleInstance();
            builder.RegisterType<GeneratedItemHardwareFactory>().As<IGeneratedItemHardwareFactory>().SingleInstance();
        }

        private static void RegisterCustomers(ContainerBuilder builder)
        {
            builder.RegisterType<Customers.Customers>().As<ICustomers>().SingleInstance();
            builder.RegisterType<CustomerFactory>().As<ICustomerFactory>().SingleInstance();
            builder.RegisterType<CustomerRepository>().As<ICustomerRepository>().SingleInstance();
            builder.RegisterType<XmlFileCustomerRepositorySource>().As<ICustomerRepositorySource>().SingleInstance();
            builder.RegisterGeneric(typeof(UniqueCustomerNameGenerator<>)).As(typeof(IUniqueCustomerNameGenerator<>)).SingleInstance();
        }

        private static void RegisterSummarizedResults(ContainerBuilder builder)
        {
            builder.RegisterType<ResultsSummaryFactory>().As<IResultsSummaryFactory>().SingleInstance();
            builder.RegisterType<ResultsSummaryGenerateDelivery>().As<IResultsSummaryGenerateDelivery>().SingleInstance();
            builder.RegisterType<ResultsSummaryGeneratePanelCutting>().As<IResultsSummaryGeneratePanelCutting>().SingleInstance();
            builder.RegisterType<ResultsSummaryGeneratePanelUsage>().As<IResultsSummaryGeneratePanelUsage>().SingleInstance();
            builder.RegisterType<ResultsSummaryGenerateEdgingUsage>().As<IResultsSummaryGenerateEdgingUsage>().SingleInstance();
            builder.RegisterType<ResultsSummaryGenerateEdgingMachining>().As<IResultsSummaryGenerateEdgingMachining>().SingleInstance();
            builder.RegisterType<ResultsSummaryGenerateHardware>().As<IResultsSummaryGenerateHardware>().SingleInstance();
            builder.RegisterType<ResultsSummaryItemFactory>().As<IResultsSummaryItemFactory>().SingleInstance();
            builder.RegisterType<ResultsSummaryItemsFactory>().As<IResultsSummaryItemsFactory>().SingleInstance();
            builder.RegisterType<ResultsSummaryEdgingTotalLengths>().As<IResultsSummaryEdgingTotalLengths>().SingleInstance();
            builder.RegisterType<TaxAdjuster>().AsSelf().As<ITaxAdjuster>().SingleInstance();
        }

        private static void RegisterMeasurements(ContainerBuilder builder)
        {
            builder.RegisterType<ConvertTextToMeasurement>().As<IConvertTextToMeasurement>().SingleInstance();
            builder.RegisterType<ConvertMeasurementToText>().As<IConvertMeasurementToText>().SingleInstance();
            builder.RegisterType<MeasurementConverter>().As<IMeasurementConverter>().SingleInstance();
            builder.RegisterType<MeasurementGroup>().As<IMeasurementGroup>().SingleInstance();
            builder.RegisterType<ApplicationMeasurementFactory>().As<IApplicationMeasurmentFactory>().SingleInstance();
            builder.RegisterType<MeasurementSelector>().As<IMeasurementSelector>().SingleInstance();
            builder.RegisterType<MaterialValueCalculator>().As<IMaterialValueCalculator>().SingleInstance();
        }

        private static void RegisterGroovingAndHoles(ContainerBuilder builder)
        {
            builder.RegisterType<GroovingFactory>().As<IGroovingFactory>().SingleInstance();
            builder.RegisterType<GroovingParser>().As<IGroovingParser>().SingleInstance();
            builder.RegisterType<GroovingFormatInterpreter>().As<IGroovingFormatInterpreter>().SingleInstance();
            builder.RegisterType<HolesFactory>().As<IHolesFactory>().SingleInstance();
            builder.RegisterType<HolesParser>().As<IHolesParser>().SingleInstance();
            builder.RegisterType<HolesFormatInterpreter>().As<IHolesFormatInterpreter>().SingleInstance();
        }
    }
}
