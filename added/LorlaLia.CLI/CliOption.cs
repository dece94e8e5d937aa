namespace LorlaLia.CLI.Implementations
{
    /// <summary>
    /// An option given on the command line, with the text that followed it (null when none did).
    /// </summary>
    public class CliOption
    {
        public CliOption(string argument)
        {
            Argument = argument;
        }

        public string Argument { get; }
    }
}
