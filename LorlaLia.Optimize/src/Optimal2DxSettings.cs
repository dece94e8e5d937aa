/*
 * Holds a job's engine settings as integers. Every property stays 0 until Update copies in values
 * from the optimizer settings.
 */
using System;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.Services;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Optimize
{
    public class Optimal2DxSettings : IOptimal2DxSettings
    {
        readonly IJob job;

        public Optimal2DxSettings(IJob job)
        {
            this.job = job;
        }

        public int BladeWidth { get; private set; }
        public int OptimizationLevel { get; private set; }
        public int RandomSeed { get; private set; }
        public int OptimizationType { get; private set; }
        public int OptimizationNoStages { get; private set; }
        public int WasteagePlacementType { get; private set; }
        public bool HasGrain { get; private set; }

        public void Update(ISettingsOptimizer optimizerSettings)
        {
            // Stored in hundredths, so 3.2 becomes 320, the units the engine's BladeWidth
            // receives.
            BladeWidth = optimizerSettings.BladeWidth.ConvertToTwoPrecisionInt();
            OptimizationLevel = (int)optimizerSettings.OptimizationLevel;
            RandomSeed = optimizerSettings.OptimizationRandomSeed.ToInt32();
            OptimizationType = optimizerSettings.OptimizationType;
            OptimizationNoStages = optimizerSettings.OptimizationNoStages;
            WasteagePlacementType = optimizerSettings.WastagePlacementType;            
        }

        /// <summary>
        /// A nonzero RandomSeed from Update asks for a fresh random seed, and zero yields 0. The
        /// chosen value is also written to the job's Seed.
        /// </summary>
        public int GenerateRandomSeed()
        {
            var random = new Random();
            // NextDouble is below 1, so the product truncates to a value from 0 to 2147483646.
            var generatedSeed = (int)(random.NextDouble() * 2147483647);
            var seed = RandomSeed != 0 ? generatedSeed : 0;
            job.Seed = seed;
            return seed;                
        }
        
    }
}
