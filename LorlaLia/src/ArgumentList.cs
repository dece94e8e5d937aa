/*
 * Reads startup arguments and acts on at most one kind of request. If any argument contains the
 * version marker, it prints a version string to the launching console and ends the process.
 * Otherwise, when an argument names an existing file, it hands the first such argument to the
 * job-open request.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using A;
using LorlaLia.Jobs;
using LorlaLia.Interfaces;

namespace LorlaLia
{
    public class ArgumentList : IArgumentList
    {
        private readonly IOpenJobFileRequest openJobFileReq;

        /// <summary>
        /// Passing -1 attaches to the parent process's console, so a windowed app's output appears
        /// in the terminal that started it.
        /// </summary>
        [DllImport("Kernel32.dll", SetLastError = false)]
        public static extern bool AttachConsole(int processId);

        private string versionArg = "Version";

        public ArgumentList(IOpenJobFileRequest openJobFileRequest)
        {
            this.openJobFileReq = openJobFileRequest;
        }

        public void ProcessArguments(IEnumerable<string> args)
        {
            var argsList = args.ToList();
            // A case-sensitive substring match, so an argument such as "/GetVersion" also triggers
            // it.
            if (argsList.Any(LorlaLiaVersionArgument))
            {

                WriteToConsole("1.0");
         
                // Ends the process here, so an open request is not handled in the same run.
                Environment.Exit(0);

            }
            if (argsList.Any(OpenLorlaLia3Argument))
            {
                this.openJobFileReq.CheckSavedAndOpenLorlaLia3Job(argsList.FirstOrDefault(LorlaLia3ArgumentWithFile));
            }
        }

        public void WriteToConsole(String message)
        {
            AttachConsole(-1);
            Console.WriteLine(message);
        }

        private bool LorlaLiaVersionArgument(String arg)
        {
            return arg.Contains(versionArg);
        }

        private bool OpenLorlaLia3Argument(String arg)
        {
            return File.Exists(arg);
        }

        private bool LorlaLia3ArgumentWithFile(String arg)
        {
            return File.Exists(arg);
        }
    }
}
