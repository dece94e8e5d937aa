/*
 * Holds the delivery charge as a decimal, which avoids binary rounding on money.
 */
namespace LorlaLia.Domain.Job.Interfaces
{
    public interface IJobCharges
    {
        decimal Delivery { get; set; }
    }
}
