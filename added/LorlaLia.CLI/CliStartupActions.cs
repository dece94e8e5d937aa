using System.Collections.Generic;
using System.Linq;

namespace LorlaLia.CLI.Implementations
{
    /// <summary>
    /// What the command line asks the program to do once it runs: every argument that is not one of the
    /// global options or their values.
    /// </summary>
    public class CliStartupActions
    {
        public CliStartupActions(IEnumerable<string> args)
        {
            var list = args.ToList();
            Arguments = list.Where((arg, i) => !CliGlobalOptions.Names.Any(name => CliGlobalOptions.IsOption(arg, name))
                                               && !CliGlobalOptions.IsOptionArgument(list, i)).ToList();
        }

        public IList<string> Arguments { get; }
    }
}
