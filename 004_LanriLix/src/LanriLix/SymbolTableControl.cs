/*
 * Base class for controls that move records between Hm models and one symbol table of a drawing
 * database. Only CreateTeighaSymbolTableRecord must be overridden; every other operation returns
 * false until a subclass supplies it, so false can mean either unsupported or failed.
 */
using HmGeometry;
using System.Collections.Generic;
using Teigha.DatabaseServices;

namespace LanriLix
{
    public abstract class SymbolTableControl
    {
        /// <summary>
        /// Subclasses read the database from this in CreateTeighaSymbolTableRecord, so it must be
        /// set before that call.
        /// </summary>
        internal DravoTo Document { get; set; }

        public abstract SymbolTableRecord CreateTeighaSymbolTableRecord(HmSymbolTableRecord hmStr);
        public virtual bool UpdateTeighaSymbolTableRecord(HmSymbolTableRecord hmStr)
        {
            return false;
        }

        public virtual bool DeleteTeighaSymbolTableRecord(HmSymbolTableRecord hmStr)
        {
            return false;
        }

        public virtual bool Add(DravoTo i_document,HmSymbolTableRecord hmTableRecord) { return false; }

        public virtual bool GetItembyName(DravoTo i_document,string name, ref HmSymbolTableRecord outItem) { return false; }

        public virtual bool GetCurrent(DravoTo i_document,ref HmSymbolTableRecord outItem) { return false; }

        public virtual bool GetItemsByLabel(DravoTo i_document,string label, ref List<HmSymbolTableRecord> outItems) { return false; }

        public virtual bool Update(DravoTo i_document,HmSymbolTableRecord hmTableRecord) { return false; }
    }
}
