namespace LorlaLia.Settings.Entity
{
    using LorlaLia.Settings.Interfaces.Entity;

    /// <summary>
    /// Plain holder of business industry flags plus an opt-out flag and a free-text business size.
    /// The flags are independent bools with no rule tying them together, so several industries can
    /// be true at once, and OptedOut does not clear or override them. A new instance has every flag
    /// false and SizeOfBusiness null until a caller sets them.
    /// </summary>
    public class SettingsIndustryTypes : ISettingsIndustryTypes
    {
        /// <summary>
        ///     Gets or sets a value indicating whether [cabinet making].
        /// </summary>
        /// <value><c>true</c> if [cabinet making]; otherwise, <c>false</c>.</value>
        public bool CabinetMaking { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether [shop fitting].
        /// </summary>
        /// <value><c>true</c> if [shop fitting]; otherwise, <c>false</c>.</value>
        public bool ShopFitting { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether this
        ///     <see cref="SettingsIndustryTypes" /> is kitchens.
        /// </summary>
        /// <value><c>true</c> if kitchens; otherwise, <c>false</c>.</value>
        public bool Kitchens { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether this
        ///     <see cref="SettingsIndustryTypes" /> is manufacturer.
        /// </summary>
        /// <value><c>true</c> if manufacturer; otherwise, <c>false</c>.</value>
        public bool Manufacturer { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether this
        ///     <see cref="SettingsIndustryTypes" /> is cut and edge supplier.
        /// </summary>
        /// <value><c>true</c> if cut and edge supplier; otherwise, <c>false</c>.</value>
        public bool CutAndEdgeSupplier { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether this
        ///     <see cref="SettingsIndustryTypes" /> is granite supplier.
        /// </summary>
        /// <value><c>true</c> if granite supplier; otherwise, <c>false</c>.</value>
        public bool GraniteSupplier { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether this <see cref="SettingsIndustryTypes" /> is glass supplier.
        /// </summary>
        /// <value><c>true</c> if glass supplier; otherwise, <c>false</c>.</value>
        public bool GlassSupplier { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether this
        ///     <see cref="SettingsIndustryTypes" /> is metal fabricator.
        /// </summary>
        /// <value><c>true</c> if metal fabricator; otherwise, <c>false</c>.</value>
        public bool MetalFabricator { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether this
        ///     <see cref="SettingsIndustryTypes" /> is hobbyist.
        /// </summary>
        /// <value><c>true</c> if hobbyist; otherwise, <c>false</c>.</value>
        public bool Hobbyist { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether this
        ///     <see cref="SettingsIndustryTypes" /> is windows doors façades.
        /// </summary>
        /// <value><c>true</c> if windows doors façades; otherwise, <c>false</c>.</value>
        public bool WindowsDoorsFacades { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether this <see cref="SettingsIndustryTypes" /> is other.
        /// </summary>
        /// <value><c>true</c> if other; otherwise, <c>false</c>.</value>
        public bool Other { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether [opted out].
        /// </summary>
        /// <value><c>true</c> if [opted out]; otherwise, <c>false</c>.</value>
        public bool OptedOut { get; set; }

        /// <summary>
        ///     Gets or sets the size of the business.
        /// </summary>
        /// <value>The size of the business.</value>
        public string SizeOfBusiness { get; set; }
    }
}
