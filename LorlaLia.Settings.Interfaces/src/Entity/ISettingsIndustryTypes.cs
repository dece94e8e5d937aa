/*
 * Records which industries a user belongs to as a set of independent true/false flags, plus a
 * free-text size of business. Every member can be both read and written. The interface itself
 * links no flag to another, so several flags can be true at once. OptedOut sits beside the
 * industry flags rather than replacing them.
 */
namespace LorlaLia.Settings.Interfaces.Entity
{
    /// <summary>
    /// Implementers hold twelve booleans and one string. SizeOfBusiness is a string rather than a
    /// fixed set of values, so callers cannot count on it matching a list. It may also be null or
    /// empty unless an implementation gives it a value. The interface does not say whether OptedOut
    /// clears the other flags, or whether at least one industry must be chosen. Any such rule
    /// depends on the code that implements or reads this interface.
    /// </summary>
    public interface ISettingsIndustryTypes
    {
        /// <summary>
        /// Gets or sets a value indicating whether [cabinet making].
        /// </summary>
        /// <value><c>true</c> if [cabinet making]; otherwise, <c>false</c>.</value>
        bool CabinetMaking { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [shop fitting].
        /// </summary>
        /// <value><c>true</c> if [shop fitting]; otherwise, <c>false</c>.</value>
        bool ShopFitting { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [kitchens].
        /// </summary>
        /// <value><c>true</c> if [kitchens]; otherwise, <c>false</c>.</value>
        bool Kitchens { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [manufacturer].
        /// </summary>
        /// <value><c>true</c> if [manufacturer]; otherwise, <c>false</c>.</value>
        bool Manufacturer { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [cut and edge supplier].
        /// </summary>
        /// <value><c>true</c> if [cut and edge supplier]; otherwise, <c>false</c>.</value>
        bool CutAndEdgeSupplier { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [granite supplier].
        /// </summary>
        /// <value><c>true</c> if [granite supplier]; otherwise, <c>false</c>.</value>
        bool GraniteSupplier { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [glass supplier].
        /// </summary>
        /// <value><c>true</c> if [glass supplier]; otherwise, <c>false</c>.</value>
        bool GlassSupplier { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [metal fabricator].
        /// </summary>
        /// <value><c>true</c> if [metal fabricator]; otherwise, <c>false</c>.</value>
        bool MetalFabricator { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [hobbyist].
        /// </summary>
        /// <value><c>true</c> if [hobbyist]; otherwise, <c>false</c>.</value>
        bool Hobbyist { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [windows doors facades].
        /// </summary>
        /// <value><c>true</c> if [windows doors facades]; otherwise, <c>false</c>.</value>
        bool WindowsDoorsFacades { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [other].
        /// </summary>
        /// <value><c>true</c> if [other]; otherwise, <c>false</c>.</value>
        bool Other { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [opted out].
        /// </summary>
        /// <value><c>true</c> if [opted out]; otherwise, <c>false</c>.</value>
        bool OptedOut { get; set; }

        /// <summary>
        /// Gets or sets the size of the business.
        /// </summary>
        /// <value>The size of the business.</value>
        string SizeOfBusiness { get; set; }

    }
}
