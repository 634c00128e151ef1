/*
 * Reads stored column values, inner-joins each to its column, and flattens each pair into a
 * ColumnValuesDataObject, highest RowCount first. The queries select by one column, one table or
 * one whole database. The table and database queries drop a row when either the column's
 * ValuesListMode or the value's Type equals the sampleData argument. The database query also
 * groups its results into a dictionary keyed by table id.
 */
using System.Collections.Generic;
using System.Linq;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.DataProfiling;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Data.DataAccess.LocalDatabase.Repositories
{
    public sealed class ColumnValuesRepository : Repository<ColumnValues>, IColumnValuesRepository
    {
        public ColumnValuesRepository(RepositoryDbContext context) : base(context)
        {
        }

        /// <summary>
        /// Returns every value of one column. The inner join drops any value whose ColumnId has no
        /// matching column row.
        /// </summary>
        public List<ColumnValuesDataObject> GetListOfValues(int columnId)
        {
            List<ColumnValuesDataObject> result = new List<ColumnValuesDataObject>();
            result.AddRange((from columnValues in table
                             join columns in context.Columns on columnValues.ColumnId equals columns.ColumnId
                             where columnValues.ColumnId == columnId
                             orderby columnValues.RowCount descending
                             select new ColumnValuesDataObject
                             {
                                 // TableId is nullable on the column, so a column without a table
                                 // is reported with -1 instead of null.
                                 TableId = columns.TableId ?? -1,
                                 ValueId = columnValues.ValueId,
                                 ColumnId = columnValues.ColumnId,
                                 Value = columnValues.Value,
                                 Type = columnValues.Type,
                                 RowCount = columnValues.RowCount
                             }));
            return result;
        }
        /// <summary>
        /// Returns values of every column in one table. A row is kept only when ValuesListMode and
        /// Type both differ from sampleData. For example, with sampleData "S", a column whose
        /// ValuesListMode is "S" contributes nothing, and from other columns only values whose Type
        /// is not "S" are returned.
        /// </summary>
        public List<ColumnValuesDataObject> GetListOfValuesForTable(int tableId, string sampleData)
        {
            List<ColumnValuesDataObject> result = new List<ColumnValuesDataObject>();
            result.AddRange((from columnValues in table
                             join columns in context.Columns on columnValues.ColumnId equals columns.ColumnId
                             where columns.ValuesListMode != sampleData
                                   && columnValues.Type != sampleData
                                   && columns.TableId == tableId
                             orderby columnValues.RowCount descending
                             select new ColumnValuesDataObject
                             {
                                 TableId = columns.TableId ?? -1,
                                 ValueId = columnValues.ValueId,
                                 ColumnId = columnValues.ColumnId,
                                 Value = columnValues.Value,
                                 Type = columnValues.Type,
                                 RowCount = columnValues.RowCount
                             }));
            return result;
        }

        /// <summary>
        /// Applies the same join, filter, ordering and projection as GetListOfValuesForTable; only
        /// the operand order in the table id comparison differs.
        /// </summary>
        public List<ColumnValuesDataObject> SelectColumnValuesDataObjectForTables(int tableId, string sampleData)
        {
            List<ColumnValuesDataObject> result = new List<ColumnValuesDataObject>();
            result.AddRange((from columnValues in table
                             join columns in context.Columns on columnValues.ColumnId equals columns.ColumnId
                             where columns.ValuesListMode != sampleData
                                   && columnValues.Type != sampleData
                                   && tableId == columns.TableId
                             orderby columnValues.RowCount descending
                             select new ColumnValuesDataObject
                             {
                                 TableId = columns.TableId ?? -1,
                                 ValueId = columnValues.ValueId,
                                 ColumnId = columnValues.ColumnId,
                                 Value = columnValues.Value,
                                 Type = columnValues.Type,
                                 RowCount = columnValues.RowCount
                             }));
            return result;
        }
        /// <summary>
        /// Same filter as the table queries, but it matches every column whose table belongs to
        /// databaseId, reached through the column's Table navigation.
        /// </summary>
        public Dictionary<int, List<ColumnValuesDataObject>> SelectColumnValuesDataObjectInDatabase(int databaseId, string sampleData)
        {
            // ToList runs the query here, so the grouping below works on objects in memory.
            var query = (from columnValues in table
                         join columns in context.Columns on columnValues.ColumnId equals columns.ColumnId
                         where columns.ValuesListMode != sampleData
                                   && columnValues.Type != sampleData
                                   && columns.Table.DatabaseId == databaseId
                         orderby columnValues.RowCount descending
                         select new ColumnValuesDataObject
                         {
                             TableId = columns.TableId ?? -1,
                             ValueId = columnValues.ValueId,
                             ColumnId = columnValues.ColumnId,
                             Value = columnValues.Value,
                             Type = columnValues.Type,
                             RowCount = columnValues.RowCount
                         }).ToList();
            // Groups the loaded rows by TableId with the GroupByToDictionary extension. For
            // example, values from tables 3 and 7 give a dictionary with keys 3 and 7, each
            // holding that table's values.
            return query.GroupByToDictionary(item => item.TableId);
        }
    }
}
