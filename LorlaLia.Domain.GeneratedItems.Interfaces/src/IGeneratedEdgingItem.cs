/*
 * Describes an edging strip produced from a job, with a settable length, a read-only material and
 * a dimensions text.
 */
using LorlaLia.Domain.Materials.Interfaces;

namespace LorlaLia.Domain.GeneratedItems.Interfaces
{
    public interface IGeneratedEdgingItem : IGeneratedItem
    {
        double Length { set; get; }
        IMaterial Material { get;  }
        string Dimensions {get;}
    }
}
