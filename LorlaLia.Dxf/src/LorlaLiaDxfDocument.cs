/*
 * Wraps a netDxf drawing: Create builds the document from four header timestamps, the AddEntity
 * overloads pass lines, polylines and circles straight to it, and Save writes it to a file, so
 * Create must run before any other member.
 */
using System;
using netDxf;
using netDxf.Header;
using netDxf.Entities;

namespace LorlaLia.Dxf
{
    public interface ILorlaLiaDxfDocument
    {
        bool Save(string file);
        LorlaLiaDxfDocument Create(DateTime tdCreate, DateTime tduCreate, DateTime tdUpdate, DateTime tduUpdate);
        void AddEntity(Line line);
        void AddEntity(Polyline polyline);
        void AddEntity(Circle circle);
    }

    public class LorlaLiaDxfDocument : ILorlaLiaDxfDocument
    {
        /// <summary>
        /// Stays null until Create runs, and every other member dereferences it.
        /// </summary>
        private DxfDocument _dxfDocument;

        public LorlaLiaDxfDocument()
        {
        }

        public LorlaLiaDxfDocument Create(DateTime tdCreate, DateTime tduCreate, DateTime tdUpdate, DateTime tduUpdate)
        {
            HeaderVariables headerVariables = new HeaderVariables();

            // (TDCREATE) create time
            headerVariables.TdCreate = tdCreate;

            // (TDUCREATE) universal create time
            headerVariables.TduCreate = tduCreate;

            // (TDUPDATE) update/save time
            headerVariables.TdUpdate = tdUpdate;

            // (TDUUPDATE) universal update/save time
            headerVariables.TduUpdate = tduUpdate;

            // Each call replaces the document, so entities added before a later Create are dropped
            // from the saved file.
            _dxfDocument = new DxfDocument(headerVariables);
            // Returning this lets callers chain Create with AddEntity or Save.
            return this;
        }

        public bool Save(string file)
        {
            // Passes netDxf's success flag back unchanged.
            return _dxfDocument.Save(file);
        }


        public void AddEntity(Line line)
        {
            _dxfDocument.AddEntity(line);
        }

        public void AddEntity(Polyline polyline)
        {
            _dxfDocument.AddEntity(polyline);
        }

        public void AddEntity(Circle circle)
        {
            _dxfDocument.AddEntity(circle);
        }
    }
}
