/*
 * Contract for reading job input pieces from CSV, with their materials resolved through a
 * replacement group given as text.
 */
namespace LorlaLia
{
    public interface IPiecesSource
    {
        System.Collections.Generic.IEnumerable<LorlaLia.InputItems.Interfaces.IJobInputItem> GetPieces(LorlaLia.Domain.Materials.ReplacementMaterialsGroupAsText replacementMaterialsGroupAsText);
        /// <summary>
        /// Both lists are passed by ref, so an implementer can fill them or replace them.
        /// </summary>
        void ReadCsvHeader(ref System.Collections.Generic.List<string> unrecognisedColumns, ref System.Collections.Generic.List<string> missingColumns);
        void SetUnrecognisedColumns(System.Collections.Generic.Dictionary<string, string> columnData, System.Collections.Generic.Dictionary<string, string> saveData);
    }
}
