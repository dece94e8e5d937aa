using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Optimize
{
    public class LinkedRootParentGroup : ILinkedRootParentGroup
    {
        public LinkedRootParentGroup(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}
