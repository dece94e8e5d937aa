using LorlaLia.InputItems.Interfaces;

namespace LorlaLia.Domain.Job.Interfaces
{
    /// <summary>
    /// Creates a group item through the group input item plug-in.
    /// </summary>
    public interface IGroupInputItemGenerator
    {
        IGroupInputItem CreateGroup(string name, string uid = null, int quantity = 1, string notes = "", IDisplayItem parent = null);
    }
}
