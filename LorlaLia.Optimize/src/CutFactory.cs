/*
 * Creates Cut objects either from raw coordinates and a thickness, or by copying the five values
 * of an existing cut into a new, independent instance.
 */
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Optimize
{
    public class CutFactory
    {
        public CutFactory()
        {            
        }

        public ICut Create(double topX, double topY, double bottomX, double bottomY, double thick)
        {            
            var cut = new Cut(topX, topY, bottomX, bottomY, thick);
            return cut;
        }

        public ICut Create(LorlaLia.Optimize.Interfaces.ICut cut)
        {            
            var newCut = new Cut(cut.TopX, cut.TopY, cut.BottomX, cut.BottomY, cut.Thick);
            return newCut;
        }

    }

}
