/*
 * Builds one tab-separated clipboard row for a hardware item. Columns are positional: the import
 * key, name, quantity, notes and the material name looked up by MaterialUID come first. Then come
 * Note1 to Note4, group, report tags, the import and parent ids, and finally the material tag.
 * Empty strings hold the unused columns between them.
 */
using AutoMapper;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Infrastructure;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.InputItems.Plugins.Hardware
{
    public class HardwareItemClipboardClipboardText : IHardwareItemClipboardText
    {
        private readonly IMaterials<IHardwareMaterial> _hardwareMaterials;
        private readonly string _uniqueImportKey;
        private const char DelimiterChar = '\t';

        public HardwareItemClipboardClipboardText(IMaterials<IHardwareMaterial> hardwareMaterials, string uniqueImportKey)
        {
            _hardwareMaterials = hardwareMaterials;
            _uniqueImportKey = uniqueImportKey;
        }

        public string Create(HardwareInputItem inputItemDetails, int importId, int importParentId)
        {
            // Null values concatenate as empty text, so a missing field still yields an empty
            // column and keeps later columns in place.
            var clipboardText = "";

            clipboardText += _uniqueImportKey + DelimiterChar;
            clipboardText += inputItemDetails.Name + DelimiterChar;
            clipboardText += "" + DelimiterChar;
            clipboardText += "" + DelimiterChar;
            clipboardText = clipboardText + inputItemDetails.Quantity + DelimiterChar;
            clipboardText += inputItemDetails.Notes + DelimiterChar;
            clipboardText += "" + DelimiterChar;
            clipboardText += _hardwareMaterials.GetMaterialNameByUID(inputItemDetails.MaterialUID) + DelimiterChar;
            clipboardText += "" + DelimiterChar;
            clipboardText += "" + DelimiterChar;
            clipboardText += "" + DelimiterChar;
            clipboardText += "" + DelimiterChar;
            clipboardText += "" + DelimiterChar;

            clipboardText += inputItemDetails.Note1 + DelimiterChar;
            clipboardText += inputItemDetails.Note2 + DelimiterChar;
            clipboardText += inputItemDetails.Note3 + DelimiterChar;
            clipboardText += inputItemDetails.Note4 + DelimiterChar;
            clipboardText += inputItemDetails.Group + DelimiterChar;
            clipboardText += inputItemDetails.ReportTags + DelimiterChar;
            // Zero-based columns 19 and 20 hold the ids; for importId 4 and importParentId 1 the
            // row reads ...\t4\t1\t...
            clipboardText = clipboardText + importId + DelimiterChar;
            clipboardText = clipboardText + importParentId + DelimiterChar;
            clipboardText += "" + DelimiterChar;
            clipboardText += "" + DelimiterChar;
            clipboardText += "" + DelimiterChar;
            clipboardText += "" + DelimiterChar;
            clipboardText += "" + DelimiterChar;
            clipboardText += "" + DelimiterChar;
            clipboardText += "" + DelimiterChar;
            clipboardText += "" + DelimiterChar;
            // The material tag is the 30th and last column and takes no trailing tab, so a row has
            // 29 tabs.
            clipboardText += inputItemDetails.MaterialTag;
            clipboardText += "";

            return clipboardText;
        }
    }
}
