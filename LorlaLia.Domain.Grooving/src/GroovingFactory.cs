/*
 * Splits the input into groove strings with the parser, then builds a Grooving for each non-empty
 * piece by asking the interpreter for each field. defaultLength reaches only the length lookup.
 */
using System.Collections.Generic;

namespace LorlaLia.Domain.Grooving
{
	public class GroovingFactory : Interfaces.IGroovingFactory
	{
		#region Fields

		private readonly Interfaces.IGroovingParser groovingParser;

		private readonly Interfaces.IGroovingFormatInterpreter groovingFormatInterpreter;

		#endregion

		#region Constructors and Destructors

		public GroovingFactory(Interfaces.IGroovingParser groovingParser,
		                       Interfaces.IGroovingFormatInterpreter groovingFormatInterpreter)
		{
			this.groovingParser = groovingParser;
			this.groovingFormatInterpreter = groovingFormatInterpreter;
		}

		#endregion

		#region Public Methods and Operators

		public IEnumerable<Interfaces.IGrooving> Parse(string input, string defaultLength)
		{
			var parsedGroovings = new List<Interfaces.IGrooving>();
			var groovings = this.groovingParser.GetGroovings(input);

			// Empty pieces, for example from a trailing semicolon in "10,5,3;", are skipped, so no
			// groove made wholly of defaults is added.
			foreach (var grooving in groovings)
				if (!string.IsNullOrEmpty(grooving))
				{
					var newgrooving = this.Create(grooving, defaultLength);
					parsedGroovings.Add(newgrooving);
				}
			return parsedGroovings;
		}

		public Interfaces.IGrooving Create(string input, string defaultLength)
		{
			// Each getter splits the same piece on commas on its own, and any field not given
			// falls back to its default.
			var newrGoove = new Grooving
			                {
				                Offset = this.groovingFormatInterpreter.GetOffset(input),
				                Length = this.groovingFormatInterpreter.GetLength(input, defaultLength),
				                Depth = this.groovingFormatInterpreter.GetDepth(input),
				                Width = this.groovingFormatInterpreter.GetWidth(input)
			                };

			return newrGoove;
		}

		#endregion
	}
}
