/*
 * Splits a joined-up word into space-separated words, starting the output at the first upper-case
 * letter.
 */
using System;
using System.Text;

namespace LorlaLia.Models
{
    public sealed class CamelCaseString
    {
        /// <summary>
        /// The private constructor allows only static use.
        /// </summary>
        private CamelCaseString () {}

        public static string GetWords (string strCamel)
        {
            var sb = new StringBuilder (256);

            bool bUpperCaseFound = false;

            // Characters before the first capital are dropped, as are later characters that are
            // neither letters nor digits, and each later capital gets a space in front: "myJobID"
            // gives "Job I D".
            foreach (char c in strCamel)
            {
                if (bUpperCaseFound)
                {
                    if (Char.IsUpper(c))
                    {
                        sb.Append(" ");
                        sb.Append(c);
                    }
                    else if (Char.IsLetterOrDigit(c))
                    {
                        sb.Append(c);
                    }
                }
                else
                {
                    if (Char.IsUpper(c))
                    {
                        bUpperCaseFound = true;
                        sb.Append (c);
                    }
                }
            }

            return sb.ToString ();
        }
    }
}
