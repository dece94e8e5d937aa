/*
 * Holds a dirty flag that can be frozen: while locked, MakeClean and MakeDirty leave the flag as
 * it is, and after Unlock they act again. Lock is a plain flag, not a count, so one Unlock ends
 * any number of Lock calls.
 */
using System.Diagnostics;
using LorlaLia.Domain.Job.Interfaces;

namespace LorlaLia.Domain.Job
{
   public abstract class DirtyState : IDirtyState
   {
      private bool _isLocked;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      private bool _isDirty;

      protected DirtyState()
      {
      }

      public void MakeClean()
      {
         if (_isLocked) return;
         IsDirty = false;
      }

      public void MakeDirty()
      {
         if (_isLocked)
         {
         }
         else IsDirty = true;
      }

      public bool IsDirty
      {
         get { return _isDirty; }
         private set { _isDirty = value; }
      }

      public void Unlock()
      {
         _isLocked = false;
      }

      public void Lock()
      {
         _isLocked = true;
      }
   }
}
