/*
 * Kinds of token a line parser distinguishes: delimiter, quote and value.
 */
namespace LorlaLia.Infrastructure.Interfaces
{
    public enum LineTokenTypes
    {
        Delimiter,
        Quote,
        Value
    }
}
