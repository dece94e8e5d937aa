namespace LorlaLia.Domain.Optimizer.Interfaces
{
	public interface IOptimizationInputPiecesFactory
	{
	}
}
