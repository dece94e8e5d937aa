/*
 * Starts a process for the given file name; with shell execution this opens a document in its
 * associated program.
 */
namespace LorlaLia.Infrastructure.Print
{
    using System.Diagnostics;

    public class ProcessFactory : IProcessFactory
    {
        public Process Start(string fileName)
        {
            var p = new Process();
            p.StartInfo.FileName = fileName;
            p.Start();
            return p;
        }
    }
}
