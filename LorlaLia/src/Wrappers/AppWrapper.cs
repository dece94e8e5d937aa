/*
 * Swaps the application's theme resources by replacing every merged resource dictionary with a
 * single one. The wrapped IApp is fixed at construction, and the only public entry point performs
 * the clear and the add in that order.
 */
using LorlaLia.Infrastrucutre.Xaml.Interfaces;
using LorlaLia.Interfaces;


namespace LorlaLia.Wrappers
{
    /// <summary>
    /// Wrapper class for a WPF application
    /// </summary>
    public class AppWrapper : IAppWrapper, Licensing.Interfaces.IApplicationWrapper
    {
        #region Private Member Variables
        /// <summary>
        /// The app
        /// </summary>
        private readonly IApp _app;
        #endregion

        #region Ctor(s)
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="app">WPF application</param>
        public AppWrapper(IApp app)
        {
            _app = app;
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Clears the application resources
        /// </summary>
        private void ClearResources()
        {
            // This removes every merged dictionary, including any added elsewhere; resources
            // defined directly on the application's Resources are kept.
            _app.Resources.MergedDictionaries.Clear();
        }

        /// <summary>
        /// Adds the provided application resources.
        /// </summary>
        /// <param name="res">The application resources</param>
        private void AddResources(IResourceDictionary res)
        {
            _app.Resources.MergedDictionaries.Add(res.ResourceDictionary);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Reloads the resource dictionary.
        /// </summary>
        /// <param name="rd">The resource dictionary.</param>
        public void ReloadResourceDictionary(IResourceDictionary rd)
        {
            // Clearing first means that after a successful call exactly one merged dictionary, rd,
            // remains; if the add throws, the application is left with none.
            ClearResources();
            AddResources(rd);
        }

        #endregion
    }
}
