/*
 * Contract for a hardware item: IMaterial identity plus short name, a single price and cost, tax
 * flags and read-only pricing text, with change notification.
 */
using System.ComponentModel;
using LorlaLia.Domain.Materials;

namespace LorlaLia.Domain.Materials.Interfaces
{
    public interface IHardwareMaterial : IMaterial, INotifyPropertyChanged
    {
        string ShortName { get; set; }
        decimal Price { get; set; }
        decimal Cost { get; set; }
        bool Tax1Apply { get; set; }
        bool Tax2Apply { get; set; }
        string PricingDescription { get; }
    }
}
