/*
 * Pairs a menu entry name with a default flag, both settable after construction.
 */
namespace LorlaLia.Enums
{
    public class AddMenuItem
    {
        public AddMenuItem(string name, bool def)
        {
            Name = name;
            Default = def;
        }

        public string Name { get; set; }

        public bool Default { get; set; }
    }
}
