namespace LorlaLia.Domain.Materials.Interfaces
{
    public interface IMaterials<T> : IQueryableMaterials<T>, IModifyableMaterials<T> where T : class, IMaterial
    {
    }
}
