using System.Linq;
using LorlaLia.Domain.Grooving;
using LorlaLia.Domain.Grooving.Interfaces;
using Xunit;

namespace Domain.Tests
{
    public class GroovingTests
    {
        private static IGroovingFactory CreateFactory()
        {
            var converter = new CentimetreConverter();
            return new GroovingFactory(new GroovingParser(), new GroovingFormatInterpreter(new FakeSettingsOptimizer(), converter, converter));
        }

        [Fact]
        public void Parse_ReadsEachGrooveInDisplayUnitsAndFillsMissingFieldsFromTheDefaults()
        {
            var groovings = CreateFactory().Parse("2,0.5,1,60;3", "8000").ToList();

            Assert.Equal(2, groovings.Count);
            Assert.Equal(new[] { 20.0, 5, 10, 600 }, new[] { groovings[0].Offset, groovings[0].Width, groovings[0].Depth, groovings[0].Length });
            Assert.Equal(new[] { 30.0, 4, 8, 8000 }, new[] { groovings[1].Offset, groovings[1].Width, groovings[1].Depth, groovings[1].Length });
        }

        [Fact]
        public void Parse_FieldsThatAreEmptyOrHoldNoDigitTakeTheirDefaults()
        {
            var grooving = CreateFactory().Parse("x,,abc,-", "8000").Single();

            Assert.Equal(new[] { 10.0, 4, 8, 8000 }, new[] { grooving.Offset, grooving.Width, grooving.Depth, grooving.Length });
        }

        [Fact]
        public void Parse_EmptyTextAndEmptyPiecesGiveNoGroove()
        {
            var factory = CreateFactory();

            Assert.Empty(factory.Parse(string.Empty, "8000"));
            Assert.Single(factory.Parse("2;;", "8000"));
        }
    }
}
