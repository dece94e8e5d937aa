namespace LorlaLia.Reports.InvoiceReport
{
    /// <summary>
    /// One line of the invoice's main table: description, quantity, dimensions, unit price and amount.
    /// </summary>
    public class MainTableRow
    {
        public MainTableRow(string packs, string pcs, string qnt, string unitPrice, string amount)
        {
            Packs = packs;
            Pcs = pcs;
            Qnt = qnt;
            U_Price = unitPrice;
            Amount = amount;
        }

        public string Packs { get; }
        public string Pcs { get; }
        public string Qnt { get; }
        public string U_Price { get; }
        public string Amount { get; }
    }
}
