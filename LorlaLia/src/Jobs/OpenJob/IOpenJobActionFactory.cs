/*
 * Contract with one method that creates an open-job action.
 */
using LorlaLia.Interfaces.Jobs.OpenJob;

namespace LorlaLia.Jobs.OpenJob
{
    public interface IOpenJobActionFactory
    {
        IOpenJobAction CreateLorlaLia();
    }
}
