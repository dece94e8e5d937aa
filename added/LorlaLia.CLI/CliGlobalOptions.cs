using System;
using System.Collections.Generic;
using System.Linq;

namespace LorlaLia.CLI.Implementations
{
    /// <summary>
    /// The options that shape the whole run, read from the command line: "-Alpha", "-CommunityEdition"
    /// and "-ReduceCrackDetectionTimer minutes" (one or two leading dashes, any case). An option that is
    /// absent stays null.
    /// </summary>
    public class CliGlobalOptions
    {
        public static readonly string[] Names = { "Alpha", "CommunityEdition", "ReduceCrackDetectionTimer" };

        public CliGlobalOptions(IEnumerable<string> args)
        {
            var list = args.ToList();
            Alpha = Find(list, "Alpha");
            CommunityEdition = Find(list, "CommunityEdition");
            ReduceCrackDetectionTimer = Find(list, "ReduceCrackDetectionTimer");
        }

        public CliOption Alpha { get; }

        public CliOption CommunityEdition { get; }

        public CliOption ReduceCrackDetectionTimer { get; }

        public static bool IsOption(string arg, string name)
        {
            return arg.StartsWith("-") && string.Equals(arg.TrimStart('-'), name, StringComparison.OrdinalIgnoreCase);
        }

        public static bool IsOptionArgument(IList<string> args, int index)
        {
            return index > 0 && !args[index].StartsWith("-") && Names.Any(name => IsOption(args[index - 1], name));
        }

        private static CliOption Find(IList<string> args, string name)
        {
            for (int i = 0; i < args.Count; i++)
            {
                if (IsOption(args[i], name))
                    return new CliOption(i + 1 < args.Count && IsOptionArgument(args, i + 1) ? args[i + 1] : null);
            }
            return null;
        }
    }
}
