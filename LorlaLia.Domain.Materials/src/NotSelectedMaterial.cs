/*
 * Implements INotSelectedMaterial as a plain holder of four settable string properties, with no
 * behaviour of its own.
 */
using LorlaLia.Domain.Materials.Interfaces;

namespace LorlaLia.Domain.Materials
{
    public class NotSelectedMaterial : INotSelectedMaterial
    {
        /// <summary>
        /// The constructor assigns nothing, so every property stays null until a caller sets it.
        /// </summary>
        public NotSelectedMaterial()
        {
        }

        #region IMaterial Members

        /// <summary>
        /// Unique id
        /// </summary>
        public string UID { get; set; }

        public string Name { get; set; }

        public string ImportCode { get; set; }

        public string SupplierWebsite { get; set; }

        #endregion
    }
}
