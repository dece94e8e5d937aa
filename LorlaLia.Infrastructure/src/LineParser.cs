/*
 * Splits one delimited line into fields. It reads tokens from LineTokenizer and tracks quoting
 * with a three-state machine. A delimiter inside an open quote is kept as text. A quote right
 * after a closing quote is treated as an escaped literal quote.
 */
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

        /// <summary>
        /// Lazy iterator, so tokenizing happens only as the caller enumerates. For tokens `"a""b"`,
        /// delimiter, `c`, it yields `a"b` and then `c`.
        /// </summary>
        public IEnumerator<string> GetEnumerator()
        {
            var quotationStatus = QuotationStatus.Closed;
            var sb = new StringBuilder();

            LineToken lastToken = null;
            foreach (LineToken token in this._LineTokenizer)
            {
                LineToken currentToken = token;

                if (currentToken.Type == LineTokenTypes.Delimiter)
                {
                    if (quotationStatus != QuotationStatus.Open)
                    {
                        // Only a delimiter outside quotes ends a field. This also resets
                        // ClosedOrOpen back to Closed, so the next field starts unquoted.
                        quotationStatus = QuotationStatus.Closed;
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
                            if (quotationStatus == QuotationStatus.Open)
                            {
                                // A quote inside an open section might close it, or might be the
                                // first half of a doubled quote. The next quote token decides
                                // which.
                                quotationStatus = QuotationStatus.ClosedOrOpen;
                            }
                            else if (quotationStatus == QuotationStatus.Closed)
                            {
                                quotationStatus = QuotationStatus.Open;
                            }
                            else if (quotationStatus == QuotationStatus.ClosedOrOpen)
                            {
                                // A second quote right after a closing one reopens the section and
                                // keeps a single quote character as text.
                                quotationStatus = QuotationStatus.Open;
                                sb.Append(currentToken.Value);
                            }

                            break;
                        case LineTokenTypes.Value:
                            // A value token after a closing quote is appended while the state
                            // stays ClosedOrOpen.
                            sb.Append(currentToken.Value);
                            break;
                        default:
                            throw new System.InvalidOperationException("Unexpected token:" + currentToken.Type);
                    }
                }

                lastToken = currentToken;
            }

            // The last field is yielded only when at least one token was seen. An empty line
            // yields no fields, and a trailing delimiter, as in `a,`, yields a final empty field.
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
