/*
 * Turns one edging item into a single tab-separated clipboard row. Each field is followed by a
 * tab, including the last, giving 33 fields and a trailing tab. Columns that belong to other input
 * types, such as width, thickness and core, are left empty so edging rows line up with the shared
 * column layout. Material tag is the 30th field, the same position as in the CSV row built by
 * EdingItemCollectionGenerator.
 */
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Measurements.Interfaces;

namespace LorlaLia.InputItems.Plugins.Edging
{
    public class EdgingItemClipboardText : IEdgingItemClipboardText
    {
        private readonly IMaterials<IEdgingMaterial> _materials;
        private readonly string _importKey;
        private readonly IConvertMeasurementToText _convertMeasurementToText;
        private const char TAB = '\t';

        public EdgingItemClipboardText(IMaterials<IEdgingMaterial> materials, string importKey, IConvertMeasurementToText convertMeasurementToText)
        {
            _materials = materials;
            _importKey = importKey;
            _convertMeasurementToText = convertMeasurementToText;
        }

        /// <summary>
        /// importId and importParentId go into fields 20 and 21; the caller supplies them.
        /// </summary>
        public string Create(EdgingInputItem inputItem, int importId, int importParentId)
        {
            // String concatenation turns null properties into empty text, so a missing note just
            // leaves an empty field between tabs.
            string clipBoardText = "";
            clipBoardText += _importKey + TAB;
            clipBoardText += inputItem.Name + TAB;
            // Length goes through the measurement converter, while the CSV row uses the item's own
            // LengthString.
            clipBoardText += _convertMeasurementToText.ConvertBaseMeasureToString(inputItem.Length) + TAB;
            clipBoardText += TAB;
            clipBoardText += inputItem.Quantity.ToString() + TAB;
            clipBoardText += inputItem.Notes + TAB;
            clipBoardText += TAB;
            // The material is written by name, looked up from the item's UID in the edging
            // materials.
            clipBoardText += _materials.GetMaterialNameByUID(inputItem.MaterialUID) + TAB;
            clipBoardText += TAB;
            clipBoardText += TAB;
            clipBoardText += TAB;
            clipBoardText += TAB;
            clipBoardText += TAB;
            clipBoardText += inputItem.Note1 + TAB;
            clipBoardText += inputItem.Note2 + TAB;
            clipBoardText += inputItem.Note3 + TAB;
            clipBoardText += inputItem.Note4 + TAB;
            clipBoardText += inputItem.Group + TAB;
            clipBoardText += inputItem.ReportTags + TAB;
            clipBoardText += importId.ToString() + TAB;
            clipBoardText += importParentId.ToString() + TAB;
            clipBoardText += TAB;
            clipBoardText += TAB;
            clipBoardText += TAB;
            clipBoardText += TAB;
            clipBoardText += TAB;
            clipBoardText += TAB;
            clipBoardText += TAB;
            clipBoardText += TAB;
            clipBoardText += inputItem.MaterialTag + TAB;
            clipBoardText += TAB;
            clipBoardText += TAB;
            clipBoardText += TAB;
            return clipBoardText;
        }
    }
}
