namespace LorlaLia.Guid.Interfaces
{
    public interface ILorlaLiaGuid
    {
        System.Guid NewGuid();
    }
}
