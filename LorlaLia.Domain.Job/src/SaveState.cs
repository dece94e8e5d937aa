/*
 * Adds no behavior to DirtyState; it binds that lockable dirty flag to ISaveState.
 */
using LorlaLia.Domain.Job.Interfaces;

namespace LorlaLia.Domain.Job
{
   public class SaveState : DirtyState, ISaveState
   {
   }
}
