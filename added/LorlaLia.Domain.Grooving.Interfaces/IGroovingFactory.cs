using System.Collections.Generic;

namespace LorlaLia.Domain.Grooving.Interfaces
{
    public interface IGroovingFactory
    {
        IEnumerable<IGrooving> Parse(string input, string defaultLength);
    }
}
