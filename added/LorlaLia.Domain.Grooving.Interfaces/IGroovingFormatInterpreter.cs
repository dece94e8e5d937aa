namespace LorlaLia.Domain.Grooving.Interfaces
{
    public interface IGroovingFormatInterpreter
    {
        double GetOffset(string input);

        double GetWidth(string input);

        double GetDepth(string input);

        double GetLength(string input, string defalt);
    }
}
