using System.Linq;
using LorlaLia.Interfaces;

namespace LorlaLia.CLI.Implementations
{
    /// <summary>
    /// Runs the startup actions of the command line in two phases: the program calls
    /// ExecuteUiIndependentCommands before the main window exists and Execute once all its tabs are loaded.
    /// The argument list (version query, job file to open) needs the loaded tabs to open a job, so it
    /// runs in the second phase.
    /// </summary>
    public class CommandLineRunner
    {
        private readonly IArgumentList _argumentList;
        private CliStartupActions _startupActions;

        public CommandLineRunner(IArgumentList argumentList)
        {
            _argumentList = argumentList;
        }

        public void SetStartupActions(CliStartupActions startupActions)
        {
            _startupActions = startupActions;
        }

        public void ExecuteUiIndependentCommands()
        {
            // No startup action of the program runs without its window.
        }

        public void Execute()
        {
            if (_startupActions != null && _startupActions.Arguments.Any())
                _argumentList.ProcessArguments(_startupActions.Arguments);
        }
    }
}
