/*
 * Adds no behavior to DirtyState; it binds that lockable dirty flag to IOptimizationState.
 */
using LorlaLia.Domain.Job.Interfaces;

namespace LorlaLia.Domain.Job
{
   public class OptimizationState : DirtyState, IOptimizationState
   {
   }
}
