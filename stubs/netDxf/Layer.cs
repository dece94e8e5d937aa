// Stand-in for netDxf's Layer table entry (netDxf 1.x/2.x), which no package source here serves.
namespace netDxf.Tables
{
    public class Layer
    {
        public Layer(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }
}
