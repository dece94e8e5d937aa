/*
 * Collects report types by composing a MEF container from the Reports folder catalog plus this
 * assembly's own catalog, then filling the imported collection on this object. Before composing,
 * the current report details are placed in a static property exported as IReportDetails, so
 * plug-ins that import IReportDetails receive them. That export lives in this assembly, which is
 * why its catalog is added. Composition failures go to the exception handler instead of
 * propagating.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.Reflection;
using JetBrains.Annotations;
using LorlaLia.Handlers;
using LorlaLia.Report.Interfaces;

namespace LorlaLia.Report
{
    public class ReportsPluginsFinder : IReportsPluginsFinder
    {
        private readonly IReportDetails _inputItemDetails;

        /// <summary>
        /// Starts as an empty list, so if the first composition fails, GetAvailablePlugins returns
        /// an empty sequence.
        /// </summary>
        [UsedImplicitly, ImportMany(typeof(IReportType))]
        private IEnumerable<IReportType> _AvailableReportTypes;

        private readonly IReportsDirectoryPluginFinder _reportsDirectoryPluginFinder;
        private readonly IExceptionHandler _exceptionHandler;

        public ReportsPluginsFinder(IReportDetails inputItemDetails, IReportsDirectoryPluginFinder reportsDirectoryPluginFinder, IExceptionHandler exceptionHandler)
        {
            _exceptionHandler = exceptionHandler;
            _inputItemDetails = inputItemDetails;
            _reportsDirectoryPluginFinder = reportsDirectoryPluginFinder;
            _AvailableReportTypes = new List<IReportType>();
        }

        public IEnumerable<IReportType> GetAvailablePlugins()
        {
            return GetAvailablePluginsThatCanBeUsedWithTheCurrentInputItem(_inputItemDetails);
        }

        private IEnumerable<IReportType> GetAvailablePluginsThatCanBeUsedWithTheCurrentInputItem(IReportDetails inputItemDetails)
        {
            // This must run before composition so the export carries these details; being static,
            // it is shared by all instances.
            InputItemDector.SetInputItemDetails(inputItemDetails);
            var aggregateCatlog = new AggregateCatalog(_reportsDirectoryPluginFinder.CreateCatalogFromDirectory(), GetAssemblyCatalogOfCurrentAssembly());

            RetrieveCurrentReportsForParts(aggregateCatlog);

            return _AvailableReportTypes;
        }

        /// <summary>
        /// Exists only to expose the current report details as a MEF export through its static
        /// property.
        /// </summary>
        private static class InputItemDector
        {
            [Export(typeof(IReportDetails))] 
            public static IReportDetails InputItemDetails { get; private set; }

            public static void SetInputItemDetails(IReportDetails inputItemDetails)
            {
                InputItemDetails = inputItemDetails;
            }
        }

        private void RetrieveCurrentReportsForParts(AggregateCatalog catalog)
        {
            var compositionContainer = new CompositionContainer(catalog);
            try
            {
                var part = compositionContainer.SatisfyImportsOnce(this);
            }
            catch (Exception e)
            {
                // Exceptions are passed to the handler and not rethrown, so the caller receives
                // whatever the field held before.
                _exceptionHandler.HandleWithTracing(e);
            }
        }

        private static AssemblyCatalog GetAssemblyCatalogOfCurrentAssembly()
        {
            return new AssemblyCatalog((Assembly.GetAssembly(typeof(ReportsPluginsFinder))));
        }
    }
}
