using System.Collections.Generic;
using System.ComponentModel;
using LorlaLia.Domain.Materials.Interfaces;

namespace LorlaLia.Domain.Materials
{
    /// <summary>
    /// One hardware type with a flat price and cost. Text fields start empty and both taxes apply,
    /// as in the other materials; each setter raises a notice when the value changes.
    /// </summary>
    public class HardwareMaterial : IHardwareMaterial
    {
        private string _uid = string.Empty;
        private string _name = string.Empty;
        private string _shortName = string.Empty;
        private string _importCode = string.Empty;
        private string _supplierWebsite = string.Empty;
        private decimal _price;
        private decimal _cost;
        private bool _tax1Apply = true;
        private bool _tax2Apply = true;

        public event PropertyChangedEventHandler PropertyChanged;

        public HardwareMaterial()
        {
        }

        /// <summary>
        /// Only UID, Name and SupplierWebsite are taken from the material, as for edging.
        /// </summary>
        public HardwareMaterial(IMaterial material)
        {
            UID = material.UID;
            Name = material.Name;
            SupplierWebsite = material.SupplierWebsite;
        }

        public string UID { get { return _uid; } set { Set(ref _uid, value, "UID"); } }
        public string Name { get { return _name; } set { Set(ref _name, value, "Name"); } }
        public string ShortName { get { return _shortName; } set { Set(ref _shortName, value, "ShortName"); } }
        public string ImportCode { get { return _importCode; } set { Set(ref _importCode, value, "ImportCode"); } }
        public string SupplierWebsite { get { return _supplierWebsite; } set { Set(ref _supplierWebsite, value, "SupplierWebsite"); } }
        public bool Tax1Apply { get { return _tax1Apply; } set { Set(ref _tax1Apply, value, "Tax1Apply"); } }
        public bool Tax2Apply { get { return _tax2Apply; } set { Set(ref _tax2Apply, value, "Tax2Apply"); } }
        public decimal Cost { get { return _cost; } set { Set(ref _cost, value, "Cost"); } }

        public decimal Price
        {
            get { return _price; }
            set
            {
                if (Set(ref _price, value, "Price"))
                    OnPropertyChanged("PricingDescription");
            }
        }

        public string PricingDescription
        {
            get { return Price.ToString("F"); }
        }

        private bool Set<T>(ref T field, T value, string propertyName)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
                return false;
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        private void OnPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
