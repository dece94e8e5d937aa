/*
 * Keeps the application's dash patterns in an in-memory list backed by an XML file at the
 * environment's dash-pattern path. LoadOrCreateDefault appends whatever the file holds and, if the
 * list is still empty, builds eight default patterns with fresh UIDs and writes them back, so the
 * next load finds them. Every file access builds a new XmlDashPatternRepositorySource and
 * DashPatternRepository rather than keeping one, and Save writes the whole list.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Infrastructure.OptimizationRenderSettings.Interfaces;
using LorlaLia.Interfaces;
using LorlaLia.OptimizationRender.Interfaces;
using LorlaLia.Xml.Interfaces;
using IDirectoryPermissions = LorlaLia.Infrastructure.Interfaces.IDirectoryPermissions;

namespace LorlaLia.OptimizationRender
{
    public class DashPatterns : IDashPatterns
    {
        /// <summary>
        /// Re-read from the environment before each load and save, so a changed path is picked up;
        /// ClearEdgingMaterials uses whatever value was last read.
        /// </summary>
        private string _dashPatternsPath;
        private readonly IDirectoryPermissions _directoryPermissions;
        private readonly ILorlaLiaXElement _lorlaLiaXElement;
        private readonly IUIDFactory _uidFactory;
        private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;
        private readonly List<IDashPattern> _dashPatterns;

        public DashPatterns(IUIDFactory uidFactory, ILorlaLiaEnvironment lorlaLiaEnvironment, IDirectoryPermissions directoryPermissions, ILorlaLiaXElement lorlaLiaXElement)
        {
            _directoryPermissions = directoryPermissions;
            _lorlaLiaXElement = lorlaLiaXElement;
            _dashPatterns = new List<IDashPattern>();
            _uidFactory = uidFactory;
            _lorlaLiaEnvironment = lorlaLiaEnvironment;
            GetFilePath();
        }

        private void GetFilePath()
        {
            _dashPatternsPath = _lorlaLiaEnvironment.ApplicationDashPatternsPath;
        }

        /// <summary>
        /// Loads the saved patterns; the defaults below are written only when the file holds none.
        /// Patterns already in memory are not removed, so repeated calls append to them.
        /// </summary>
        public void LoadOrCreateDefault()
        {
            GetFilePath();
            var dashPatternRepositorySource = new XmlDashPatternRepositorySource(_dashPatternsPath, _uidFactory, _directoryPermissions, _lorlaLiaXElement);
            var dashPatternRepository = new DashPatternRepository(dashPatternRepositorySource);
            var dashPatterns = dashPatternRepository.Load();
            foreach (var dashPattern in dashPatterns)
            {
                _dashPatterns.Add(dashPattern);
            }
            // Tests the whole in-memory list, not just what was loaded, so patterns already in
            // memory suppress the defaults even if the file is empty.
            if (_dashPatterns.Any())
            {
                return;
            }
            AddDefaults();
        }

        private void AddDefaults()
        {
            // Eight UIDs, one per default pattern below, in the same order.
            var continuousUid = _uidFactory.Create();
            var shortDashUid = _uidFactory.Create();
            var longDashUid = _uidFactory.Create();
            var dashDashUid = _uidFactory.Create();
            var shortDashDotUid = _uidFactory.Create();
            var longDashDotUid = _uidFactory.Create();
            var dotDotDashUid = _uidFactory.Create();
            var dotDotDashDashDotUid = _uidFactory.Create();
            // Each list is handed to DashPattern, which copies it; the patterns are added, and
            // therefore saved, in this order.
            _dashPatterns.Add(new DashPattern(continuousUid, new ObservableCollection<double> { 18 }));
            _dashPatterns.Add(new DashPattern(shortDashUid, new ObservableCollection<double> { 6 }));
            _dashPatterns.Add(new DashPattern(longDashUid, new ObservableCollection<double> { 6, 6, 12, 12 }));
            _dashPatterns.Add(new DashPattern(dashDashUid, new ObservableCollection<double> { 6, 6, 18 }));
            _dashPatterns.Add(new DashPattern(shortDashDotUid, new ObservableCollection<double> { 6, 12, 12 }));
            _dashPatterns.Add(new DashPattern(longDashDotUid, new ObservableCollection<double> { 6, 6, 12, 6 }));
            _dashPatterns.Add(new DashPattern(dotDotDashUid, new ObservableCollection<double> { 6, 6, 6, 6, 18 }));
            _dashPatterns.Add(new DashPattern(dotDotDashDashDotUid, new ObservableCollection<double> { 6, 18, 6, 6, 18, 18 }));
            // Writing the defaults straight away means the next LoadOrCreateDefault reads them
            // from the file instead of creating new ones with different UIDs.
            Save();
        }

        /// <summary>
        /// Overwrites the file with an empty list but leaves the in-memory patterns in place, so
        /// the list and the file differ until the next save.
        /// </summary>
        public void ClearEdgingMaterials()
        {
            var dashPatternRepositorySource = new XmlDashPatternRepositorySource(_dashPatternsPath, _uidFactory, _directoryPermissions, _lorlaLiaXElement);
            var dashPatternRepository = new DashPatternRepository(dashPatternRepositorySource);
            var dashPatterns = new List<IDashPattern>();
            dashPatternRepository.Save(dashPatterns);
        }

        private void Save()
        {
            GetFilePath();
            var dashPatternRepositorySource = new XmlDashPatternRepositorySource(_dashPatternsPath, _uidFactory, _directoryPermissions, _lorlaLiaXElement);
            var dashPatternRepository = new DashPatternRepository(dashPatternRepositorySource);
            // The live list is passed, not a copy.
            var dashPatterns = _dashPatterns;
            dashPatternRepository.Save(dashPatterns);
        }
    }
}
