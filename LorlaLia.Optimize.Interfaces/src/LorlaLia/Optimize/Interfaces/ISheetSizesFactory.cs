/*
 * Declares the ways to obtain an ISheetSizes set for a material. The five-argument Create takes
 * the material's input pieces so each sheet size can be judged against them, and a trim that
 * applies only when overrideGlobalSheetTrim is set. The one-argument Create starts from a single
 * ISheetSize. CopyExisting returns a new instance from an existing set so that later changes to
 * the original references do not reach it.
 */
using System;

namespace LorlaLia.Optimize.Interfaces
{
    /// <summary>
    /// Factory to create immutable sheet sizes object
    /// </summary>
    public interface ISheetSizesFactory
    {
        /// <summary>
        /// Creates an instance of an IValidSheetSize
        /// </summary>
        /// <param name="inputPiecesForMaterial">Used to test whether or not this sheet size is large enough to hold the largest piece.</param>
        /// <param name="sheetSize">The sheetSize if not the default size, this is required</param>
        /// <param name="subSheetSizes">Sub Sheet Sizes in the material info class.</param>
        /// <param name="overrideGlobalSheetTrim">If you are working with an OptiPlanList, there is the possibility that a sub sheet size does not apply the default sheet trim, therefore if there is override sheet trim (only allowing like sheets to be optimized together so checking the sub material override sheet trim allows for taking the correct sheet trim) then make sure to pass through the correct sheet trim with sheetMaterialTrim param.</param>
        /// <param name="sheetMaterialTrim">This param is only used when relating to OptiPlanList to make sure that the correct sheet trim is being used when making ValidSheetSize, see param overrideGlobalSheetTrim for more info about why this is happening.</param>
        ISheetSizes Create(IOptimizationInputPieces inputPiecesForMaterial, ISheetSize sheetSize, ISheetSizes subSheetSizes, bool overrideGlobalSheetTrim, ITrim sheetMaterialTrim);
        
        /// <summary>
        /// Creates an instance of an IValidSheetSize
        /// </summary>
        /// <param name="sheetSize">The sheet size int the mat info object</param>
        ISheetSizes Create(ISheetSize sheetSize);

        /// <summary>
        /// Copies into a new instance, can help prevent vagaries of WC by not passing any of the original references that might be impacted by GC or caller
        /// </summary>
        /// <param name="original">The original ISheetSizes instance to copy</param>
        ISheetSizes CopyExisting(ISheetSizes original);
        /// <summary>
        /// Takes no inputs, so unlike the Create overloads its result cannot depend on any piece,
        /// sheet size or trim; use it where a set is required but nothing is known yet.
        /// </summary>
        ISheetSizes CreateEmpty();
    }
}
