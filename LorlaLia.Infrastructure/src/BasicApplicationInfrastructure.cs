/*
 * Gathers five shared services (localization, misc and optimizer settings, a Prism event
 * aggregator and an image repository) into one object exposed through
 * IBasicApplicationInfrastructure. The constructor rejects any missing service with an exception
 * that names it through a resource string, then stores each one. Every property has a private
 * setter, so the set of services is fixed once construction succeeds.
 */
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Settings.Interfaces.Entity;
using Microsoft.Practices.Prism.Events;
using System.Diagnostics;

namespace LorlaLia.Infrastructure
{
    public class BasicApplicationInfrastructure: IBasicApplicationInfrastructure
    {
        /// <summary>
        /// Hides the backing fields in the debugger, so only the matching public properties are
        /// listed.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ISettingsLocalization _SettingsLocalization;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ISettingsMiscWrapper _SettingsMiscWrapper;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ISettingsOptimizer _SettingsOptimizer;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private IEventAggregator _EventAggregator;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private IImageRepository _ImageRepository;

        /// <summary>
        /// All five arguments must be non-null; every check runs before any assignment, so a failed
        /// check leaves no partly filled instance.
        /// </summary>
        public BasicApplicationInfrastructure(ISettingsMiscWrapper settingsMiscWrapper, ISettingsOptimizer settingsOptimizer, IEventAggregator eventAggregator, IImageRepository imageRepository, ISettingsLocalization settingsLocalization)
        {
            // Checks run in their own order, not parameter order, and only the first null is
            // reported: with both settingsOptimizer and settingsMiscWrapper null, the exception
            // carries the SettingsOptimizer resource.
            if (settingsOptimizer == null) throw new BasicSettingsApplicationInfrastructureNotImplementedException(Properties.Resources.SettingsOptimizer);
            if (settingsMiscWrapper == null) throw new BasicSettingsApplicationInfrastructureNotImplementedException(Properties.Resources.SettingsMisc);
            if (eventAggregator == null) throw new BasicSettingsApplicationInfrastructureNotImplementedException(Properties.Resources.EventAggregator);
            if (imageRepository == null) throw new BasicSettingsApplicationInfrastructureNotImplementedException(Properties.Resources.ImageRepository);
            if (settingsLocalization == null) throw new BasicSettingsApplicationInfrastructureNotImplementedException(Properties.Resources.LocalizationSettings);

            // Assigns through the private setters, which are the only writers of the backing
            // fields.
            this.SettingsOptimizer = settingsOptimizer;
            this.SettingsMiscWrapper = settingsMiscWrapper;
            this.EventAggregator = eventAggregator;
            this.ImageRepository = imageRepository;
            this.SettingsLocalization = settingsLocalization;
        }
        /// <summary>
        /// Never null once the object exists, because the constructor rejects a null
        /// settingsLocalization and nothing else can set it.
        /// </summary>
        public ISettingsLocalization SettingsLocalization
        {
            get { return this._SettingsLocalization; }
            private set { this._SettingsLocalization = value; }
        }
        public ISettingsMiscWrapper SettingsMiscWrapper
        {
            get
            {
                return _SettingsMiscWrapper;
            }
            private set
            {
                _SettingsMiscWrapper = value;
            }
        }

        public ISettingsOptimizer SettingsOptimizer
        {
            get
            {
                return _SettingsOptimizer;
            }
            private set
            {
                _SettingsOptimizer = value;
            }
        }

        public IEventAggregator EventAggregator
        {
            get
            {
                return _EventAggregator;
            }
            private set
            {
                _EventAggregator = value;
            }
        }

        public IImageRepository ImageRepository
        {
            get
            {
                return _ImageRepository;
            }
            private set
            {
                _ImageRepository = value;
            }
        }
    }
}
