/*
 * Splits the listing on semicolons, one string per hole, keeping empty entries for the caller to
 * skip.
 */
using System.Collections.Generic;
using System.Linq;
using LorlaLia.Domain.Holes.Interfaces;

namespace LorlaLia.Domain.Holes
{
    public class HolesParser : IHolesParser
    {
        public IEnumerable<string> GetHoles(string input)
        {
            return input.Split(';').ToList();
        }
    }
}
