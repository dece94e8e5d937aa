using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LorlaLia.Dxf;
using netDxf;
using netDxf.Entities;
using netDxf.Tables;
using Xunit;

namespace Export.Tests
{
    public class LorlaLiaDxfDocumentTests
    {
        [Fact]
        public void Save_WritesTheAddedEntitiesAndTheirLayersToTheFile()
        {
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".dxf");
            try
            {
                var created = new DateTime(2020, 5, 17, 12, 0, 0);
                var document = new LorlaLiaDxfDocument().Create(created, created, created, created);
                document.AddEntity(new Line(new Vector3(0, 0, 0), new Vector3(2440, 0, 0)) { Layer = new Layer("OuterBoundary") });
                document.AddEntity(new Circle(new Vector3(100, 50, 0), 4) { Layer = new Layer("Hole8") });
                document.AddEntity(new Polyline(new List<PolylineVertex>
                {
                    new PolylineVertex(0, 0, 0), new PolylineVertex(600, 0, 0), new PolylineVertex(600, 400, 0), new PolylineVertex(0, 400, 0)
                }, true));

                Assert.True(document.Save(file));

                var lines = File.ReadAllLines(file);
                var pairs = Enumerable.Range(0, lines.Length / 2).Select(i => Tuple.Create(lines[2 * i].Trim(), lines[2 * i + 1].Trim())).ToList();
                Assert.Equal(Tuple.Create("40", "2458987.5"), pairs[pairs.IndexOf(Tuple.Create("9", "$TDCREATE")) + 1]);
                Assert.Equal(new[] { "0", "OuterBoundary", "Hole8" }, pairs.Where((p, i) => i > 0 && pairs[i - 1].Equals(Tuple.Create("0", "LAYER"))).Select(p => p.Item2));
                var entities = pairs.Skip(pairs.IndexOf(Tuple.Create("2", "ENTITIES")) + 1).ToList();
                Assert.Equal(new[] { "LINE", "CIRCLE", "POLYLINE", "VERTEX", "VERTEX", "VERTEX", "VERTEX", "SEQEND", "ENDSEC", "EOF" },
                    entities.Where(p => p.Item1 == "0").Select(p => p.Item2));
                Assert.Equal(Tuple.Create("8", "OuterBoundary"), entities[1]);
                Assert.Equal(Tuple.Create("8", "Hole8"), entities[entities.IndexOf(Tuple.Create("0", "CIRCLE")) + 1]);
                Assert.Contains(Tuple.Create("40", "4.0"), pairs);
                Assert.Contains(Tuple.Create("70", "9"), pairs);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
