namespace LorlaLia.Licensing.Interfaces
{
    public interface IApplicationWrapper
    {
    }
}
