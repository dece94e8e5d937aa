using LorlaLia.Guid.Interfaces;

namespace LorlaLia.Guid
{
    public class LorlaLiaGuid : ILorlaLiaGuid
    {
        public System.Guid NewGuid()
        {
            return System.Guid.NewGuid();
        }
    }
}
