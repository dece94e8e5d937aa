/*
 * A dirty flag that MakeDirty sets and MakeClean clears, plus separate Lock and Unlock calls.
 */
namespace LorlaLia.Domain.Job.Interfaces
{
    public interface IDirtyState
    {
        void MakeClean();
        void MakeDirty();
        bool IsDirty { get; }
        void Unlock();
        void Lock();
    }
}
