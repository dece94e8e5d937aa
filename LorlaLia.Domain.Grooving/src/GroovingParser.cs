/*
 * Splits the input on semicolons into groove strings and keeps empty pieces for the factory to
 * skip.
 */
using System.Collections.Generic;
using System.Linq;

namespace LorlaLia.Domain.Grooving
{
	public class GroovingParser : Interfaces.IGroovingParser
	{
		#region Public Methods and Operators

		public IEnumerable<string> GetGroovings(string input)
		{
			return input.Split(';').ToList();
		}

		#endregion
	}
}
