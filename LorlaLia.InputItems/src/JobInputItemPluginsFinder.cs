/*
 * Finds the input item plugins with MEF by composing parts from a catalog built from the plugin
 * directory and a catalog of this assembly. The composed parts are imported into
 * _jobInputChapters. Before composition, the given IInputItemDetails is stored in a static holder
 * whose property is exported, so plugins that import IInputItemDetails receive it. Errors during
 * composition go to the exception handler and are not thrown, so the caller still gets a list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.Linq;
using System.Reflection;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Handlers;
using LorlaLia.InputItems.Annotations;
using LorlaLia.InputItems.Interfaces;

namespace LorlaLia.InputItems
{
    public class JobInputItemPluginsFinder : IJobInputItemPluginsFinder
    {
        private readonly IInputItemDetails _inputItemDetails;

        /// <summary>
        /// The JobInputChapters field serves as the import for MEF, any static methods/attributes applied to it are not redundent code!
        /// </summary>
        [ImportMany(typeof(IJobInputItemDetails))]
        [UsedImplicitly]
        private IEnumerable<IJobInputItemDetails> _jobInputChapters;

        private readonly IJobInputItemDirectoryPluginFinder _jobInputItemDirectoryPluginFinder;
        private readonly IExceptionHandler _exceptionHandler;

        public JobInputItemPluginsFinder(IInputItemDetails inputItemDetails, IJobInputItemDirectoryPluginFinder jobInputItemDirectoryPluginFinder, IExceptionHandler exceptionHandler)
        {
            _inputItemDetails = inputItemDetails;
            _jobInputItemDirectoryPluginFinder = jobInputItemDirectoryPluginFinder;
            // The field starts empty, so if composition fails before any import,
            // GetAvailablePlugins returns an empty list.
            _jobInputChapters = new List<IJobInputItemDetails>();
            _exceptionHandler = exceptionHandler;
        }

        public IEnumerable<IJobInputItemDetails> GetAvailablePlugins()
        {
            List<IJobInputItemDetails> result = Get(_inputItemDetails);
            return result;
        }

        private List<IJobInputItemDetails> Get(IInputItemDetails inputItemDetails)
        {
            // This must run before composition so the export has a value. The holder is static, so
            // the value from the most recent call is shared by every instance.
            InputItemDetailsHolder.SetInputItemDetails(inputItemDetails);

            // This assembly is included so that the holder's export and any plugins built into it
            // are found along with the ones in the directory.
            var catalog = new AggregateCatalog(_jobInputItemDirectoryPluginFinder.CreateCatalogFromDirectory(), CreateAssemblyCatalogFromCurrentAssembly());

            ComposeTheParts(catalog);

            // ToList hands callers a separate list, so later compositions do not change it.
            return _jobInputChapters.ToList();
        }

        private void ComposeTheParts(AggregateCatalog catalog)
        {
            var container = new CompositionContainer(catalog);

            try
            {
                // This fills the ImportMany field on this object with every matching export from
                // both catalogs.
                container.SatisfyImportsOnce(this);
            }
            catch (Exception e)
            {
                _exceptionHandler.HandleWithTracing(e);
            }
        }

        private static AssemblyCatalog CreateAssemblyCatalogFromCurrentAssembly()
        {
            return new AssemblyCatalog(Assembly.GetAssembly(typeof(JobInputItemPluginsFinder)));
        }

        private static class InputItemDetailsHolder
        {
            [Export(typeof(IInputItemDetails))]
            public static IInputItemDetails InputItemDetails { get; private set; }

            public static void SetInputItemDetails(IInputItemDetails inputItemDetails)
            {
                InputItemDetails = inputItemDetails;
            }
        }
    }
}
