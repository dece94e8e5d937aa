// Stand-in for the entities of netDxf 1.x/2.x (netDxf.Entities), which no package source here serves: lines, circles and
// closed or open polylines, each on a layer ("0" unless set), and each writing itself as DXF R12 group codes.
using System.Collections.Generic;
using netDxf.Tables;

namespace netDxf.Entities
{
    public abstract class EntityObject
    {
        public Layer Layer { get; set; } = new Layer("0");

        internal abstract void Write(DxfWriter writer);
    }

    public class Line : EntityObject
    {
        private readonly Vector3 _start;
        private readonly Vector3 _end;

        public Line(Vector3 start, Vector3 end)
        {
            _start = start;
            _end = end;
        }

        internal override void Write(DxfWriter writer)
        {
            writer.Pair(0, "LINE");
            writer.Pair(8, Layer.Name);
            writer.Point(10, _start);
            writer.Point(11, _end);
        }
    }

    public class Circle : EntityObject
    {
        private readonly Vector3 _center;
        private readonly double _radius;

        public Circle(Vector3 center, double radius)
        {
            _center = center;
            _radius = radius;
        }

        internal override void Write(DxfWriter writer)
        {
            writer.Pair(0, "CIRCLE");
            writer.Pair(8, Layer.Name);
            writer.Point(10, _center);
            writer.Pair(40, _radius);
        }
    }

    public class PolylineVertex
    {
        public PolylineVertex(double x, double y, double z)
        {
            Location = new Vector3(x, y, z);
        }

        internal Vector3 Location { get; }
    }

    /// <summary>
    /// Written as a 3D POLYLINE (flag 8, plus 1 when closed) with one VERTEX (flag 32) a point and a SEQEND.
    /// </summary>
    public class Polyline : EntityObject
    {
        private readonly List<PolylineVertex> _vertexes;
        private readonly bool _isClosed;

        public Polyline(List<PolylineVertex> vertexes, bool isClosed)
        {
            _vertexes = vertexes;
            _isClosed = isClosed;
        }

        internal override void Write(DxfWriter writer)
        {
            writer.Pair(0, "POLYLINE");
            writer.Pair(8, Layer.Name);
            writer.Pair(66, 1);
            writer.Point(10, new Vector3(0, 0, 0));
            writer.Pair(70, _isClosed ? 9 : 8);
            foreach (var vertex in _vertexes)
            {
                writer.Pair(0, "VERTEX");
                writer.Pair(8, Layer.Name);
                writer.Point(10, vertex.Location);
                writer.Pair(70, 32);
            }
            writer.Pair(0, "SEQEND");
            writer.Pair(8, Layer.Name);
        }
    }
}
