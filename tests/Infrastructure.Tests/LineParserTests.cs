using System.Linq;
using LorlaLia.Infrastructure;
using Xunit;

namespace Infrastructure.Tests
{
    public class LineParserTests
    {
        [Fact]
        public void Create_SplitsOnDelimitersOutsideQuotesAndKeepsDoubledQuotesAsOne()
        {
            var parser = new LineParserFactory().Create("a,\"b,c\",\"say \"\"hi\"\"\"", ',', '"', true);

            Assert.Equal(new[] { "a", "b,c", "say \"hi\"" }, parser.ToArray());
        }
    }
}
