/*
 * Holds a fixed X and Y drawing offset; both setters are private, so the values can't change after
 * construction.
 */
using LorlaLia.Settings.Interfaces;


namespace LorlaLia.Settings.Entity
{
    public class SettingsOptimizationRenderOffset : ISettingsOptimizationRenderOffset
    {
        /// <summary>
        /// Chains to the two-argument constructor, so an offset built without arguments reads 80
        /// for both XPosition and YPosition.
        /// </summary>
        public SettingsOptimizationRenderOffset()
            :this(80,80)
        {
        }

        public SettingsOptimizationRenderOffset(int positionX, int positionY)
        {
            this.XPosition = positionX;
            this.YPosition = positionY;
        }
        
        public int XPosition { get; private set; }
        public int YPosition { get; private set; }
        
    }
}
