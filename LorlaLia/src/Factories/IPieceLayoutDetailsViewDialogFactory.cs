/*
 * Contract that builds the piece layout details view model for a selected input item.
 */
using LorlaLia.InputItems;
using LorlaLia.InputItems.Interfaces;

namespace LorlaLia.Factories
{
	public interface IPieceLayoutDetailsViewDialogFactory
	{
		PieceLayoutDetailsViewModel Create( IJobInputItem selectedInputItem );
	}
}
