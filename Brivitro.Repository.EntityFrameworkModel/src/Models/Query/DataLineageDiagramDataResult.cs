/*
 * Carries one row of data-lineage diagram data, plus an equality comparer for such rows. The
 * comparer treats two rows as equal when Direction, ObjectId, ObjectType, ProcessId and Type all
 * match, and it ignores every other field. It can therefore be passed to LINQ Distinct or a
 * HashSet to merge rows that differ only in those other fields.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Brivitro.Repository.EntityFrameworkModel.Models.Query
{
    public class DataLineageDiagramDataResult
    {
        public bool? ShowSchema { get; set; }
        public bool? ShowSchemaOverride { get; set; }
        public string DatabaseTitle { get; set; }
        public int DatabaseId { get; set; }
        public string DatabaseType { get; set; }
        public string DatabaseClass { get; set; }
        public string Schema { get; set; }
        public string Name { get; set; }
        public string Title { get; set; }
        public string ObjectClass { get; set; }
        public string ObjectType { get; set; }
        public string Source { get; set; }
        public string Direction { get; set; }
        public int? FlowId { get; set; }
        public int ObjectId { get; set; }
        public int ProcessId { get; set; }
        public string Type { get; set; }
        public bool HasInfowProcess { get; set; }
        public bool HasOutflowProcess { get; set; }
    }

    public class DataLineageDiagramDataResultComparer : IEqualityComparer<DataLineageDiagramDataResult>
    {
        public bool Equals(DataLineageDiagramDataResult x, DataLineageDiagramDataResult y)
        {
            // The same reference, including two nulls, counts as equal; after that check, a single
            // null counts as unequal.
            if (object.ReferenceEquals(x, y))
            {
                return true;
            }
            if (x == null || y == null)
            {
                return false;
            }
            else
            {
                return x.Direction == y.Direction
                    && x.ObjectId == y.ObjectId
                    && x.ObjectType == y.ObjectType
                    && x.ProcessId == y.ProcessId
                    && x.Type == y.Type;
            }
        }

        public int GetHashCode([DisallowNull] DataLineageDiagramDataResult obj)
        {
            // Sums the hashes of the five fields that Equals compares and uses an empty string for
            // null strings, so equal rows always hash alike. The sum wraps silently on overflow in
            // the default unchecked context.
            return (obj.Direction ?? string.Empty).GetHashCode() +
                obj.ObjectId.GetHashCode()+
                (obj.ObjectType ?? string.Empty).GetHashCode()+
                obj.ProcessId.GetHashCode()+
                (obj.Type ?? string.Empty).GetHashCode();
        }
    }
}
