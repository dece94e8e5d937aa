/*
 * Copies the optimizer settings for one sheet material onto the Optimization2DX engine object,
 * which it takes from the wrapper at construction. Each call to From overwrites the engine's
 * identification, blade width, level, seed, stage count, first direction and waste type. The
 * values in force are therefore those of the last call.
 */
using LorlaLia.Infrastructure.Interfaces;
using optimal2dx;
using LorlaLia.Optimize.Interfaces;
using Optimize.Interfaces;

namespace LorlaLia.Optimize
{
    public class CoreOptimizerSettingsSetup : ICoreOptimizerSettingsSetup
    {
        private readonly Optimization2DX optimization2Dx;
        private readonly ILorlaLiaEnvironment maxcuitCutEnvironment;

        public CoreOptimizerSettingsSetup(IOptimization2DxWrapper optimization2DxWrapper, ILorlaLiaEnvironment maxcuitCutEnvironment)
        {
            this.maxcuitCutEnvironment = maxcuitCutEnvironment;
            optimization2Dx = optimization2DxWrapper.Optimization2Dx;
        }

        public void From(IOptimal2DxSettings optimal2DxSettings, IOptimizedSheetMaterial sheetMaterial)
        {
            // A fixed value, written again on every call.
            optimization2Dx.Identification = 123454321;
            optimization2Dx.BladeWidth = GetBladeWidth(optimal2DxSettings, sheetMaterial);
            optimization2Dx.OptimizationLevel = optimal2DxSettings.OptimizationLevel;
            optimization2Dx.RandomSeed = optimal2DxSettings.RandomSeed;
            optimization2Dx.NumberOfStages = optimal2DxSettings.OptimizationNoStages;
            // OptimizationType 2 sets the first multi-stage direction to 1, and every other type
            // gives 0.
            optimization2Dx.FirstDirectionMultiStages = optimal2DxSettings.OptimizationType == 2 ? 1 : 0;
            optimization2Dx.WasteType = optimal2DxSettings.WasteagePlacementType;                                    
        }

        /// <summary>
        /// Outside the business edition the configured width is always used. Inside it, a material
        /// with OverrideBladeThickness supplies its own width, so a BladeThickness of 3.2 becomes
        /// 320 hundredths.
        /// </summary>
        private int GetBladeWidth(IOptimal2DxSettings optimal2DxSettings, IOptimizedSheetMaterial optimizedSheetMaterial)
        {            
            if (!maxcuitCutEnvironment.IsBusinessEditionActive)
                return optimal2DxSettings.BladeWidth;
            
            return optimizedSheetMaterial.OverrideBladeThickness ? optimizedSheetMaterial.BladeThickness.ConvertToTwoPrecisionInt() : optimal2DxSettings.BladeWidth;
        }

    }
}
