/*
 * Holds one imported object, identified by GUID and type, with lists of the related objects that
 * are its columns, its children and its lineage inputs and outputs; each related entry carries its
 * own GUID and type.
 */
using System.Collections.Generic;

namespace Brivitro.App.Data.Purview.PurviewImportModels
{
    public class ObjectImportStructure
    {
        public string ObjectType { get; set; }
        public string Guid { get; set; }
        /// <summary>
        /// Entries here are RelatedObject values, not bare GUID strings, so each column keeps its
        /// type too.
        /// </summary>
        public List<RelatedObject> ColumnGuids { get; set; }
        public List<RelatedObject> ChildrenObjectGuids { get; set; }
        public List<RelatedObject> LineageInputGuids { get; set; }
        public List<RelatedObject> LineageOutputGuids { get; set; }

        public ObjectImportStructure(string guid, string objectType)
        {
            ObjectType = objectType;
            Guid = guid;
            // All four lists start empty rather than null, so callers can add to them right after
            // construction.
            ColumnGuids = new List<RelatedObject>();
            ChildrenObjectGuids = new List<RelatedObject>();
            LineageInputGuids = new List<RelatedObject>();
            LineageOutputGuids = new List<RelatedObject>();
        }
    }

    public class RelatedObject
    { 
        public string Guid { get; set; }
        public string ObjectType { get; set; }

        public RelatedObject(string guid, string objectType)
        {
            Guid = guid;
            ObjectType = objectType;
        }
    }
}
