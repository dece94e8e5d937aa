/*
 * Contract for building CSV text with caller-chosen quote and delimiter.
 */
namespace LorlaLia.InputItems.Plugins.Edging
{
    public interface IEdgingItemCsvText
    {   
        string Create(EdgingInputItem inputItem, string quote, string delimiter);
    }
}
