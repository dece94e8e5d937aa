/*
 * Checks that a sub-sheet size fits inside the material's full sheet size. Equal dimensions count
 * as fitting, since only a strictly smaller material dimension fails.
 */
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Domain.Optimizer
{
    public class SheetSubsizeValidator
    {
        public bool IsValidSheetSize(ISheetMaterial sheetMaterial, ISheetSize subSize)
        {
            // With grain, length and width are compared directly, so the sub-sheet keeps its
            // orientation. Without grain, smaller is paired with smaller and larger with larger,
            // so the sub-sheet may be turned. For example, with material 2440 by 1220 and
            // sub-sheet 1000 by 2000: without grain, 1000 ≤ 1220 and 2000 ≤ 2440 pass; with grain,
            // width 2000 > 1220 fails.
            if (sheetMaterial.HasGrain)
                return IsValidSizeWithGrain(sheetMaterial.Size, subSize);
            else
                return IsValidSizeNoGrain(sheetMaterial.Size, subSize);
        }


        private bool IsValidSizeNoGrain(ISheetSize sheetMaterialSize, ISheetSize subSize)
        {
            if (sheetMaterialSize.SmallerDimension < subSize.SmallerDimension)
                return false;

            if (sheetMaterialSize.LargerDimension < subSize.LargerDimension)
                return false;

            return true;
        }


        private bool IsValidSizeWithGrain(ISheetSize sheetMaterialSize, ISheetSize subSize)
        {
            if (sheetMaterialSize.Length < subSize.Length)
                return false;

            if (sheetMaterialSize.Width < subSize.Width)
                return false;

            return true;
        }
    }
}
