namespace LorlaLia.Reports.QuoteReport
{
    /// <summary>
    /// The texts of the quote's information block, in the order the block shows them: the heading,
    /// four rows of three lines, then the last line.
    /// </summary>
    public class HeaderData
    {
        public HeaderData(string user, string client, string invoicer, string address1, string address2, string address3,
                          string address4, string email, string phone, string fax, string mobile, string application,
                          string vatNumber, string quoteNo)
        {
            User = user;
            Client = client;
            Invoicer = invoicer;
            Address1 = address1;
            Address2 = address2;
            Address3 = address3;
            Address4 = address4;
            Email = email;
            Phone = phone;
            Fax = fax;
            Mobile = mobile;
            Application = application;
            VatNumber = vatNumber;
            QuoteNo = quoteNo;
        }

        public string User { get; }
        public string Client { get; }
        public string Invoicer { get; }
        public string Address1 { get; }
        public string Address2 { get; }
        public string Address3 { get; }
        public string Address4 { get; }
        public string Email { get; }
        public string Phone { get; }
        public string Fax { get; }
        public string Mobile { get; }
        public string Application { get; }
        public string VatNumber { get; }
        public string QuoteNo { get; }
    }
}
