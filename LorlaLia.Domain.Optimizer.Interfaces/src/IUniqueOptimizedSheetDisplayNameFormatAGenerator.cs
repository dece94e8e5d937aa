namespace LorlaLia.Domain.Optimizer.Interfaces
{
	public interface IUniqueOptimizedSheetDisplayNameFormatAGenerator : IUniqueOptimizedSheetDisplayNameGenerator
	{
	}
}
