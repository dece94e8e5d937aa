namespace LorlaLia.Reports.QuoteReport
{
    /// <summary>
    /// One line of the quote's main table: the name, the units, the unit description, the price per
    /// unit and the line price.
    /// </summary>
    public class MainTableRow
    {
        public MainTableRow(string name, string units, string unitDescription, string pricePerUnit, string linePrice)
        {
            Name = name;
            Units = units;
            UnitDescription = unitDescription;
            PricePerUnit = pricePerUnit;
            LinePrice = linePrice;
        }

        public string Name { get; }
        public string Units { get; }
        public string UnitDescription { get; }
        public string PricePerUnit { get; }
        public string LinePrice { get; }
    }
}
