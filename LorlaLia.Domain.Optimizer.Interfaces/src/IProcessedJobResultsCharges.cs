/*
 * Exposes a job's delivery charge, with a method that loads the charges from the job.
 */
namespace LorlaLia.Domain.Optimizer.Interfaces
{
	public interface IProcessedJobResultsCharges
	{
		decimal DeliveryCharge { get; }

		void GetChargesFromJob();
	}
}
