namespace LorlaLia.Interfaces.Jobs
{
    /// <summary>
    /// Reads job files written in the legacy layout.
    /// </summary>
    public interface IXmlFileJobRepositoryLegacyReader : IXmlFileJobRepositoryReader
    {
    }
}
