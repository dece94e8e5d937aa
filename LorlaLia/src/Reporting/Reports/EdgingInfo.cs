/*
 * Plain holder for one edging's row in the inventory report: name, thickness and total length.
 */
namespace LorlaLia.Reporting.Reports
{
    public class EdgingInfo
    {
        public EdgingInfo()
        {
        }

        public string EdgingName { get; set; }
        public string Thicknes { get; set; }
        public double EdgingLength { get; set; }
    }
}
