/*
 * The fields of one delimited line, in order.
 */
using System.Collections.Generic;

namespace LorlaLia.Infrastructure.Interfaces
{
    public interface ILineParser : IEnumerable<string>
    {
    }
}
