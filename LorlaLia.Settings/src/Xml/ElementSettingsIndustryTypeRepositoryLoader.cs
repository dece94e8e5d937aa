namespace LorlaLia.Settings.Xml
{
    using System;
    using System.Linq;

    using LorlaLia.Settings.Interfaces;
    using LorlaLia.Settings.Interfaces.Entity;

    using global::System.Xml.Linq;

    using Resources = LorlaLia.Languages.Properties.Resources;

    /// <summary>
    /// The element settings industry type repository loader.
    /// </summary>
    public class ElementSettingsIndustryTypeRepositoryLoader : IElementSettingsIndustryTypeRepositoryLoader
    {
        /// <summary>
        /// The settings industry types.
        /// </summary>
        private readonly ISettingsIndustryTypes _settingsIndustryTypes;

        /// <summary>
        /// The container element parser.
        /// </summary>
        private readonly IContainerElementParser _containerElementParser;

        /// <summary>
        /// Initializes a new instance of the <see cref="ElementSettingsIndustryTypeRepositoryLoader"/> class.
        /// </summary>
        /// <param name="settingsIndustryTypes">
        /// The settings Industry Types.
        /// </param>
        /// <param name="containerElementParser">
        /// The container element parser.
        /// </param>
        public ElementSettingsIndustryTypeRepositoryLoader(
            ISettingsIndustryTypes settingsIndustryTypes,
            IContainerElementParser containerElementParser)
        {
            _containerElementParser = containerElementParser;
            _settingsIndustryTypes = settingsIndustryTypes;
        }

        /// <summary>
        /// The load.
        /// </summary>
        /// <param name="xmlItem">
        /// The xml item.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// Null exception.
        /// </exception>
        public void Load(XContainer xmlItem)
        {
            if (xmlItem == null)
            {
                throw new ArgumentNullException("xmlItem");
            }

            // Every element named SettingsIndustryTypes anywhere below the container is collected,
            // so a nested or repeated block is also found; only the first one in document order is
            // read.
            var elements = xmlItem.Descendants("SettingsIndustryTypes").ToList();

            // When the block is absent the method returns before touching any property, so the
            // industry settings keep whatever values they already hold rather than being reset to
            // defaults.
            if (!elements.Any())
            {
                return;
            }

            var element = elements.First();

            // Each flag falls back to false when its element is missing or unreadable, so a
            // partial block leaves unnamed industries unselected.
            _settingsIndustryTypes.CabinetMaking = _containerElementParser.GetValue(element, "CabinetMaking", false);
            _settingsIndustryTypes.CutAndEdgeSupplier = _containerElementParser.GetValue(
                element, 
                "CutAndEdgeSupplier", 
                false);
            _settingsIndustryTypes.GlassSupplier = _containerElementParser.GetValue(element, "GlassSupplier", false);
            _settingsIndustryTypes.GraniteSupplier = _containerElementParser.GetValue(
                element, 
                "GraniteSupplier", 
                false);
            _settingsIndustryTypes.Hobbyist = _containerElementParser.GetValue(element, "Hobbyist", false);
            _settingsIndustryTypes.WindowsDoorsFacades = _containerElementParser.GetValue(
                element, 
                "WindowsDoorsFacades", 
                false);
            _settingsIndustryTypes.Manufacturer = _containerElementParser.GetValue(element, "Manufacturer", false);
            _settingsIndustryTypes.MetalFabricator = _containerElementParser.GetValue(
                element, 
                "MetalFabricator", 
                false);
            // OptedOut is read like any other flag; nothing here stops it being true alongside
            // selected industries.
            _settingsIndustryTypes.OptedOut = _containerElementParser.GetValue(element, "OptedOut", false);
            _settingsIndustryTypes.Other = _containerElementParser.GetValue(element, "Other", false);
            _settingsIndustryTypes.Kitchens = _containerElementParser.GetValue(element, "Kitchens", false);
            _settingsIndustryTypes.ShopFitting = _containerElementParser.GetValue(element, "ShopFitting", false);
            // The business size default comes from the localised resources, so a file without this
            // element gets the JustMe label in the current language rather than a fixed string.
            _settingsIndustryTypes.SizeOfBusiness = _containerElementParser.GetValue(
                element, 
                "SizeOfBusiness", 
                Resources.JustMe);
        }
    }
}
