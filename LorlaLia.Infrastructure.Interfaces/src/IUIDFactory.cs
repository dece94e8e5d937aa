/*
 * Produces a new unique identifier, returned as a string, on each call.
 */
namespace LorlaLia.Infrastructure.Interfaces
{
    public interface IUIDFactory
    {
        string Create();
    }
}
