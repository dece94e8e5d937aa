using System.Collections.ObjectModel;
using LorlaLia.Infrastructure;

namespace LorlaLia.Materials
{
    /// <summary>
    /// Converts between a material's stored report tags, one comma separated string with double
    /// quotes around a tag that holds a comma, and the editable list of tags.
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
            return string.Join(",", reportTags).Trim(',');
        }
    }
}
