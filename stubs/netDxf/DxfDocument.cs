// Stand-in for netDxf's DxfDocument (netDxf 1.x/2.x), which no package source here serves: collects entities and
// saves them as a plain ASCII DXF (R12) file with a HEADER (version and the four drawing times), TABLES (the
// CONTINUOUS line type and every layer the entities use) and ENTITIES section.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using netDxf.Entities;
using netDxf.Header;

namespace netDxf
{
    public class DxfDocument
    {
        private readonly HeaderVariables _headerVariables;
        private readonly List<EntityObject> _entities = new List<EntityObject>();

        public DxfDocument(HeaderVariables headerVariables)
        {
            _headerVariables = headerVariables;
        }

        public void AddEntity(EntityObject entity)
        {
            _entities.Add(entity);
        }

        /// <summary>
        /// Writes the drawing to the file; false when the file can't be written.
        /// </summary>
        public bool Save(string file)
        {
            try
            {
                using (var stream = new StreamWriter(file, false, Encoding.ASCII) { NewLine = "\r\n" })
                {
                    Write(new DxfWriter(stream));
                }
                return true;
            }
            catch (IOException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
        }

        private void Write(DxfWriter writer)
        {
            writer.Pair(999, "netDxf stand-in");
            writer.Pair(0, "SECTION");
            writer.Pair(2, "HEADER");
            writer.Pair(9, "$ACADVER");
            writer.Pair(1, "AC1009");
            writer.Date("$TDCREATE", _headerVariables.TdCreate);
            writer.Date("$TDUCREATE", _headerVariables.TduCreate);
            writer.Date("$TDUPDATE", _headerVariables.TdUpdate);
            writer.Date("$TDUUPDATE", _headerVariables.TduUpdate);
            writer.Pair(0, "ENDSEC");

            writer.Pair(0, "SECTION");
            writer.Pair(2, "TABLES");
            writer.Pair(0, "TABLE");
            writer.Pair(2, "LTYPE");
            writer.Pair(70, 1);
            writer.Pair(0, "LTYPE");
            writer.Pair(2, "CONTINUOUS");
            writer.Pair(70, 0);
            writer.Pair(3, "Solid line");
            writer.Pair(72, 65);
            writer.Pair(73, 0);
            writer.Pair(40, 0.0);
            writer.Pair(0, "ENDTAB");
            var layerNames = new[] { "0" }.Concat(_entities.Select(e => e.Layer.Name)).Distinct().ToList();
            writer.Pair(0, "TABLE");
            writer.Pair(2, "LAYER");
            writer.Pair(70, layerNames.Count);
            foreach (var layerName in layerNames)
            {
                writer.Pair(0, "LAYER");
                writer.Pair(2, layerName);
                writer.Pair(70, 0);
                writer.Pair(62, 7);
                writer.Pair(6, "CONTINUOUS");
            }
            writer.Pair(0, "ENDTAB");
            writer.Pair(0, "ENDSEC");

            writer.Pair(0, "SECTION");
            writer.Pair(2, "ENTITIES");
            foreach (var entity in _entities)
            {
                entity.Write(writer);
            }
            writer.Pair(0, "ENDSEC");
            writer.Pair(0, "EOF");
        }
    }
}
