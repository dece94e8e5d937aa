using System.Collections.Generic;

namespace LorlaLia.Domain.Grooving.Interfaces
{
    public interface IGroovingParser
    {
        IEnumerable<string> GetGroovings(string input);
    }
}
