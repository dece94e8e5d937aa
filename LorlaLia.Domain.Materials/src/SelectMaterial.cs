/*
 * Supplies a read-only placeholder material: each getter returns a constant, the Guid.Empty text
 * for UID and the localized please-select string otherwise, and each setter throws.
 */
using System;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Languages.Properties;

namespace LorlaLia.Domain.Materials
{
    public class SelectMaterial : ISelectMaterial
    {
        public SelectMaterial()
        {
        }
        #region IMaterial Members

        /// <summary>
        /// Unique id
        /// </summary>
        public string UID
        {
            get { return System.Guid.Empty.ToString(); }
            // Throwing rather than ignoring the value makes any assignment through the
            // ISelectMaterial contract fail at once.
            set { throw new CannotSetValueException(); }
        }

        public string Name
        {
            // The resource is looked up on every read, and no value is cached.
            get { return Resources.PleaseSelect; }
            set { throw new CannotSetValueException(); }
        }

        public string ImportCode
        {
            get { return Resources.PleaseSelect; }
            set { throw new CannotSetValueException(); }
        }


        public string SupplierWebsite
        {
            get { return Resources.PleaseSelect; }
            set { throw new CannotSetValueException(); }
        }

        #endregion
    }
}
