/*
 * File name with and without its path, save state, a needs-saving flag, and calls to rename and
 * reset.
 */
namespace LorlaLia.Domain.Job.Interfaces
{
    public interface IJobFile
    {
        string FileNameWithPath { get; }
        string FileName { get; }
        ISaveState SaveState { get; }
        bool JobFileInStateThatNeedsToBeSaved { get; }
        void ChangeFileName(string newFileName);
        void Reset();
    }
}
