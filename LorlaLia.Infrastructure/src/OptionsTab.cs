/*
 * Options tabs by number: JobDefaultDetails is 0, Piece 5, Optimizer 6.
 */
namespace LorlaLia.Infrastructure
{
    public enum OptionsTab
    {
        JobDefaultDetails,
        Optimizer = 6,
        Piece = 5
    }
}
