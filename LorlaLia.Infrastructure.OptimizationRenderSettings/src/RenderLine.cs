/*
 * Pairs a colour with a thickness for one drawn line. It keeps the given thickness but never
 * reports a thickness below one.
 */
using System;
using System.Windows.Media;
using LorlaLia.Infrastructure.OptimizationRenderSettings.Interfaces;

namespace LorlaLia.Infrastructure.OptimizationRenderSettings
{
    public class RenderLine : IRenderLine
    {
        #region Constructors (1) 

        public RenderLine(Color color, double thickness)
        {
            LineColour = color;
            _thickness = thickness;
        }

        #endregion Constructors 

        #region Properties (2) 

        public Color LineColour { get; private set; }
        public double LineThickness
        {
            get
            {
                // The clamp is applied on read, not in the constructor. A stored 0.3 reports 1.0,
                // while 2.5 reports 2.5.
                return Math.Max(_thickness, 1.0);
            }
        }

        #endregion Properties 

        #region Fields (1) 

        private readonly double _thickness;

        #endregion Fields 
    }
}
