namespace LorlaLia.Domain.Optimizer.Interfaces
{
	public interface IUniqueOptimizedSheetDisplayNameFormatBGenerator : IUniqueOptimizedSheetDisplayNameGenerator
	{
	}
}
