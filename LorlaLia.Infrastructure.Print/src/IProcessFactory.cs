/*
 * Contract for starting a process from a file name and returning that Process.
 */
using System.Diagnostics;

namespace LorlaLia.Infrastructure.Print
{
	public interface IProcessFactory
	{
		Process Start(string fileName);
	}
}
