/*
 * Turns one panel into a single tab-separated clipboard row, each field followed by a tab, in the
 * column order PanelJobInputItemFactory.CreateFromClipboardString reads: the key, name, length,
 * width, quantity, notes, rotation, sheet material, the four edging materials, whether the edging
 * thickness is included, four notes, group, report tags, the import ids, holes, grooving, the
 * material tag and the four edging tags.
 */
using System.Text;
using LorlaLia.Measurements.Interfaces;

namespace LorlaLia.InputItems.Plugins.Panel
{
    public class PanelItemClipboardText : IPanelItemClipboardText
    {
        private readonly string _importKey;
        private readonly IConvertMeasurementToText _convertMeasurementToText;
        private const char TAB = '\t';

        public PanelItemClipboardText(string importKey, IConvertMeasurementToText convertMeasurementToText)
        {
            _importKey = importKey;
            _convertMeasurementToText = convertMeasurementToText;
        }

        public string Create(PanelInputItem panel, int importId, int importParentId)
        {
            var fields = new object[]
            {
                _importKey, panel.Name, _convertMeasurementToText.ConvertBaseMeasureToString(panel.Height),
                _convertMeasurementToText.ConvertBaseMeasureToString(panel.Width), panel.Quantity, panel.Notes, panel.CanRotate,
                panel.MaterialName, panel.EdgeLength1MaterialName, panel.EdgeLength2MaterialName, panel.EdgeWidth1MaterialName,
                panel.EdgeWidth2MaterialName, panel.IncludeEdgingThickness, panel.Note1, panel.Note2, panel.Note3, panel.Note4,
                panel.Group, panel.ReportTags, importId, importParentId, panel.HolesLength1, panel.HolesLength2, panel.HolesWidth1,
                panel.HolesWidth2, panel.GroovingLength1, panel.GroovingLength2, panel.GroovingWidth1, panel.GroovingWidth2,
                panel.MaterialTag, panel.EdgingLength1Tag, panel.EdgingLength2Tag, panel.EdgingWidth1Tag, panel.EdgingWidth2Tag
            };
            var clipBoardText = new StringBuilder();
            foreach (var field in fields)
            {
                clipBoardText.Append(field).Append(TAB);
            }
            return clipBoardText.ToString();
        }
    }
}
