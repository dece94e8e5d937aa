/*
 * Builds the cutting-program text in memory. The constructor writes fixed header lines and the
 * sheet's length, width and thickness. After that, each AddCutWithReturn call appends one line
 * holding a cut level and an offset. A dictionary keeps the last cut per level, so each offset is
 * measured from the previous cut on that level, or taken as absolute for the first cut there. Save
 * writes the accumulated text to a file at any point.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Optimize;
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.OptimizationRender.BaseRenderers.Ardis
{
    public class ArdisDocument
    {
        /// <summary>
        /// Holds the whole output; it only grows by appending and reaches disk only through Save.
        /// </summary>
        private string _document;
        private readonly IMaterials<ISheetMaterial> _sheetMaterials;
        private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;
        private long _linecount = -1;
        /// <summary>
        /// Last cut per level; with no entry for a level, the next cut on it is written as an
        /// absolute position.
        /// </summary>
        private readonly Dictionary<int, ICut> _cutDictionary = new Dictionary<int, ICut>();

        public ArdisDocument(IMaterials<ISheetMaterial> sheetMaterials,IUniqueOptimizedSheet optimizedSheetResults,ILorlaLiaEnvironment lorlaLiaEnvironment)
        {
            _document = "";
            _sheetMaterials = sheetMaterials;
            _lorlaLiaEnvironment = lorlaLiaEnvironment;
            // The header must come before the body, and both before any cut lines, because text is
            // only ever appended.
            AppendHeaderInformation();
            AppendBodyInformation(optimizedSheetResults);
        }

        public bool Save(string fileName)
        {
            // StreamWriter creates or overwrites the file, and the method then always returns
            // true.
            var file = new StreamWriter(fileName);
            file.Write(_document);
            file.Close();
            return true;
        }

        public ICut AddCutWithReturn(ICut cut, int turns, int resetDictionary)
        {
            // The renderer passes 1 here after restarting at level 0, so the next level-1 cut is
            // measured from (0,0) again.
            if (resetDictionary != -1) _cutDictionary[resetDictionary] = new Cut(0, 0, 0, 0, 0);
            UpdateDocument(cut, turns);
            return cut;
        }

        private void UpdateDocument(ICut cut, int currentScanLongAxis)
        {
            _linecount++;
            var cutTopX = cut.TopX;
            var cutTopY = cut.TopY;

            if (_cutDictionary.ContainsKey(currentScanLongAxis))
            {
                // Example: level-0 cuts with TopY 600 and then 1000 write 0 600 and then 0 400.
                cutTopX -= _cutDictionary[currentScanLongAxis].TopX;
                cutTopY -= _cutDictionary[currentScanLongAxis].TopY;

                _cutDictionary[currentScanLongAxis] = cut;
            }
            else
            {
                _cutDictionary.Add(currentScanLongAxis, cut);
            }


            string x1;
            string y1;
            UpdateLocationValues(cutTopX, cutTopY, cut, out x1, out y1);
            // Even levels write the Y offset and odd levels write the X offset.
            var currentYAxis = currentScanLongAxis % 2;
            if (currentYAxis != 1.0)
                _document += $"{currentScanLongAxis.ToString(CultureInfo.InvariantCulture)} {y1}{_lorlaLiaEnvironment.NewLine}";
            else
                _document += $"{currentScanLongAxis.ToString(CultureInfo.InvariantCulture)} {x1}{_lorlaLiaEnvironment.NewLine}";
        }

        private void UpdateLocationValues(double xCoordinate, double yCoordinate, ICut cut, out string x1, out string y1)
        {
            x1 = xCoordinate.ToString(CultureInfo.InvariantCulture);
            y1 = yCoordinate.ToString(CultureInfo.InvariantCulture);
            if (cut.TopX == cut.BottomX)
            {
                x1 = xCoordinate.ToString(CultureInfo.InvariantCulture);
            }
            else
            {
                y1 = yCoordinate.ToString(CultureInfo.InvariantCulture);
            }
        }



        private void AppendHeaderInformation()
        {
            // Fixed lines written once, at the very start of the file.
            _document += $"MAXCUTPRO 1$#M{_lorlaLiaEnvironment.NewLine}" +
                         $"#23{_lorlaLiaEnvironment.NewLine}" +
                         $"501$#S{_lorlaLiaEnvironment.NewLine}";
        }


        private void AppendBodyInformation(IUniqueOptimizedSheet sheetCollection)
        {
            // Unlike cut values, these sizes are formatted by string interpolation with the
            // current culture.
            _document += $"#10{sheetCollection.Size.Length}{_lorlaLiaEnvironment.NewLine}"+
                         $"#16{sheetCollection.Size.Width}{_lorlaLiaEnvironment.NewLine}" +
                         $"#51{_lorlaLiaEnvironment.NewLine}" +
                         $"#52{_lorlaLiaEnvironment.NewLine}" +
                         $"#22{sheetCollection.Size.Thickness}{_lorlaLiaEnvironment.NewLine}"+
                         $"#53{_lorlaLiaEnvironment.NewLine}" +
                         $"#54{_lorlaLiaEnvironment.NewLine}" +
                         $"#55{_lorlaLiaEnvironment.NewLine}" +
                         $"#56{_lorlaLiaEnvironment.NewLine}" +
                         $"#57{_lorlaLiaEnvironment.NewLine}" +
                         $"{_lorlaLiaEnvironment.NewLine}";

            // This is the last fixed line, and every cut line appended later follows it.
            _document += $"#9 2{_lorlaLiaEnvironment.NewLine}";
        }
    }
}
