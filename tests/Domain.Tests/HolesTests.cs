using System;
using LorlaLia.Domain.Holes;
using Xunit;

namespace Domain.Tests
{
    public class HolesTests
    {
        private static HolesFormatInterpreter CreateInterpreter()
        {
            var converter = new CentimetreConverter();
            return new HolesFormatInterpreter(new FakeSettingsOptimizer(), converter, converter);
        }

        /// <summary>
        /// The X and Y defaults are read from the assembly's hidden string table, whose blob is not in the
        /// project, so parsing a hole stops there.
        /// </summary>
        [Fact]
        public void Parse_StopsAtTheHiddenStringTableForThePositionDefault()
        {
            var factory = new HolesFactory(new HolesParser(), CreateInterpreter());

            var exception = Assert.Throws<TypeInitializationException>(() => factory.Parse("10,20,0.5,0.8", false));

            Assert.Equal("Embedded.StringTable", exception.TypeName);
        }

        [Fact]
        public void Parse_EmptyTextAndEmptyPiecesGiveNoHole()
        {
            var factory = new HolesFactory(new HolesParser(), CreateInterpreter());

            Assert.Empty(factory.Parse(string.Empty, false));
            Assert.Empty(factory.Parse(";;", true));
        }

        [Fact]
        public void DepthAndDiameter_AreReadInDisplayUnits()
        {
            var interpreter = CreateInterpreter();

            Assert.Equal(5, interpreter.GetZ("1,2,0.5,0.8"));
            Assert.Equal(8, interpreter.GetDiameter("1,2,0.5,0.8"));
        }

        [Fact]
        public void DepthAndDiameter_MissingEmptyOrDigitlessFieldsTakeTheSettingsDefaults()
        {
            var interpreter = CreateInterpreter();

            Assert.Equal(12, interpreter.GetZ("1,2"));
            Assert.Equal(35, interpreter.GetDiameter("1,2"));
            Assert.Equal(12, interpreter.GetZ("1,2,,x"));
            Assert.Equal(35, interpreter.GetDiameter("1,2,,x"));
        }
    }
}
