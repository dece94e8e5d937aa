/*
 * Returns a generated default code string and takes no input.
 */
namespace LorlaLia.Domain.Job.Interfaces
{
    public interface IJobDefaultCodeGenerator
    {
        string Generate();
    }
}
