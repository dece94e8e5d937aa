using System.Collections.Generic;

namespace LorlaLia.Domain.Holes.Interfaces
{
    public interface IHolesFactory
    {
        IEnumerable<IHole> Parse(string input, bool isRotated);
    }
}
