using System.Collections.Generic;

namespace LorlaLia.Domain.Holes.Interfaces
{
    public interface IHolesParser
    {
        IEnumerable<string> GetHoles(string input);
    }
}
