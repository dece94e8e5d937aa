/*
 * Splits a camel-case identifier into space-separated words by scanning its characters once into a
 * buffer.
 */
using System.Text;

namespace LorlaLia.Infrastructure
{
    public class CamelCaseString
    {

        public CamelCaseString()
        {
        }

        public string GetWords(string strCamel)
        {
            var buffer = new StringBuilder(256);
            var bLastUpper = false;
            foreach(var chr in strCamel)
            {
                if(bLastUpper)
                {
                    // Every uppercase letter after the first starts a new word, so runs of
                    // capitals split apart: "IDValue" gives "I D Value". Characters that are not
                    // letters or digits are dropped.
                    if(char.IsUpper(chr))
                    {
                        buffer.Append(" ");
                        buffer.Append(chr);
                    }else if(char.IsLetterOrDigit(chr))
                    {
                        buffer.Append(chr);
                    }
                }else
                {
                    // Characters before the first uppercase letter are dropped, so "myFieldName"
                    // yields "Field Name".
                    if(char.IsUpper(chr))
                    {
                        bLastUpper = true;
                        buffer.Append(chr);
                    }
                }
            }
            return buffer.ToString();

        }

    }
}
