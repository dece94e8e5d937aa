// Stand-in for netDxf's Vector3 (netDxf 1.x/2.x), which no package source here serves: a point in drawing units.
namespace netDxf
{
    public struct Vector3
    {
        public Vector3(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; }

        public double Y { get; }

        public double Z { get; }
    }
}
