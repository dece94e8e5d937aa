using System.Collections;
using System.Collections.Generic;
using System.Text;
using LorlaLia.Infrastructure.Interfaces;

namespace LorlaLia.Infrastructure
{
    public class LineParser : ILineParser
    {
        private readonly LineTokenizer _LineTokenizer;
        
        public LineParser(string line, char delimiter, char quote, bool quoted)
        {
            this._LineTokenizer = new LineTokenizer(line, delimiter, quote, quoted);
        }

        public IEnumerator<string> GetEnumerator()
        {
            var quotationStatus = QuotationStatus.None;
            var sb = new StringBuilder();

            LineToken lastToken = null;
            foreach (LineToken token in this._LineTokenizer)
            {
                LineToken currentToken = token;

                if (currentToken.Type == LineTokenTypes.Delimiter)
                {
                    if (quotationStatus != QuotationStatus.Quote)
                    {
                        quotationStatus = QuotationStatus.None;
                        yield return sb.ToString();
                        sb.Length = 0;
                    }
                    else
                    {
                        sb.Append(currentToken.Value);
                    }
                }
                else
                {
                    switch (currentToken.Type)
                    {
                        case LineTokenTypes.Quote:
                            if (quotationStatus == QuotationStatus.Quote)
                            {
                                quotationStatus = QuotationStatus.QuoteInsideQuote;
                            }
                            else if (quotationStatus == QuotationStatus.None)
                            {
                                quotationStatus = QuotationStatus.Quote;
                            }
                            else if (quotationStatus == QuotationStatus.QuoteInsideQuote)
                            {
                                quotationStatus = QuotationStatus.Quote;
                                sb.Append(currentToken.Value);
                            }

                            break;
                        case LineTokenTypes.Regular:
                            sb.Append(currentToken.Value);
                            break;
                        default:
                            throw new System.InvalidOperationException("Unexpected token:" + currentToken.Type);
                    }
                }

                lastToken = currentToken;
            }

            if (lastToken != null)
            {
                yield return sb.ToString();
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
