using System.Collections.ObjectModel;
using System.Linq;
using LorlaLia.Infrastructure;

namespace LorlaLia.Materials
{
    /// <summary>
    /// Converts between a material's stored report tags, one comma separated string with double
    /// quotes around a tag that holds a comma or a double quote (its quotes doubled), and the
    /// editable list of tags.
    /// </summary>
    public class ReportTagParser
    {
        public void GenerateReportTagsFromMaterial(string materialReportTags, ObservableCollection<string> reportTags)
        {
            reportTags.Clear();
            foreach (var tag in new LineParser(materialReportTags, ',', '"', true))
                reportTags.Add(tag);
        }

        public string UpdateMaterialFromReportTags(ObservableCollection<string> reportTags)
        {
            return string.Join(",", reportTags.Select(t => t.IndexOfAny(new[] { ',', '"' }) < 0 ? t : "\"" + t.Replace("\"", "\"\"") + "\"")).Trim(',');
        }
    }
}
