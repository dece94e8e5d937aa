/*
 * Bundles seven application services into one object so they can be passed around as a single
 * dependency: application infrastructure, materials group, measurement group, job, materials
 * selector dialog factories, materials group factory and generated item factories. Each service is
 * captured once in a readonly field and exposed only through a getter, so a holder of this object
 * cannot swap any of them after construction.
 */
using LorlaLia.Domain.GeneratedItems.Interfaces;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Materials.Interfaces;

namespace LorlaLia.InputItems
{
    public class InputItemPluginInfrastructure
    {
        private readonly IBasicApplicationInfrastructure _basicApplicationInfrastructure;
        private readonly IMaterialsGroup _materialsGroup;
        private readonly IMeasurementGroup _measurementGroup;
        private readonly IJob _job;
        private readonly IMaterialsSelectorViewDialogFactories _materialsSelectorViewDialogFactories;
        private readonly IMaterialsGroupFactory _materialsGroupFactory;
        private readonly IGeneratedItemFactories _generatedItemFactories;

        /// <summary>
        /// No argument is checked, so a null is stored as given and only shows up when a caller
        /// reads the matching property.
        /// </summary>
        public InputItemPluginInfrastructure(IBasicApplicationInfrastructure basicApplicationInfrastructure, IMaterialsGroup materialsGroup, IMeasurementGroup measurementGroup, IJob job, IMaterialsSelectorViewDialogFactories materialsSelectorViewDialogFactories, IMaterialsGroupFactory materialsGroupFactory, IGeneratedItemFactories generatedItemFactories)
        {
            _basicApplicationInfrastructure = basicApplicationInfrastructure;
            _materialsGroup = materialsGroup;
            _measurementGroup = measurementGroup;
            _job = job;
            _materialsSelectorViewDialogFactories = materialsSelectorViewDialogFactories;
            _materialsGroupFactory = materialsGroupFactory;
            _generatedItemFactories = generatedItemFactories;
        }

        /// <summary>
        /// Each getter returns the same instance that was passed to the constructor; none of them
        /// creates or wraps anything.
        /// </summary>
        public IBasicApplicationInfrastructure BasicApplicationInfrastructure { get { return _basicApplicationInfrastructure; } }
        public IMaterialsGroup MaterialsGroup { get { return _materialsGroup; } }
        public IMeasurementGroup MeasurementGroup { get { return _measurementGroup; } }
        public IJob Job { get { return _job; } }
        public IMaterialsSelectorViewDialogFactories MaterialsSelectorViewDialogFactories
        {
            get { return _materialsSelectorViewDialogFactories; }
        }
        public IMaterialsGroupFactory MaterialsGroupFactory
        {
            get {  return _materialsGroupFactory; }
        }
        public IGeneratedItemFactories GeneratedItemFactories
        {
            get { return _generatedItemFactories; }
        }
    }
}
