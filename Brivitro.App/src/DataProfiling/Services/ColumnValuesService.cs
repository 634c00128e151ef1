/*
 * Reads and rewrites stored column value lists through the unit of work. The table and database
 * reads pass the fixed list type "S". InsertColumnValues chooses for each navigation object
 * between sample values (mode "S") and most-common values with counts (any other mode). It builds
 * rows with values passed through Truncate(250) and saves once per group of up to 1000 objects.
 * Deletes run by chunks of column ids or by database.
 */
using System.Collections.Generic;
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Linq;
using Brivitro.App.Data.MetadataServer;
using Brivitro.Model.Data.DataProfiling;
using Brivitro.Helpers.Extensions;
using Brivitro.App.DataProfiling.Models;
using Brivitro.DataSources.Base.DataProfiling.Model;

namespace Brivitro.App.DataProfiling.Services;
public class ColumnValuesService : IColumnValuesService
{
    IUnitOfWork unitOfWork;

    public ColumnValuesService(IUnitOfWork unitOfWork)
    {
        this.unitOfWork = unitOfWork;
    }

    public List<ColumnValuesDataObject> SelectColumnValuesDataObjectForColumn(int columnId)
    {
        return unitOfWork.ColumnValues.GetListOfValues(columnId);
    }

    public List<ColumnValuesDataObject> SelectColumnValuesDataObjectForTable(int tableId)
    {
        // Passes the same "S" code that InsertColumnValues treats as the sample mode.
        return unitOfWork.ColumnValues.SelectColumnValuesDataObjectForTables(tableId, "S");
    }

    public Dictionary<int, List<ColumnValuesDataObject>> SelectColumnValuesDataObjectInDatabase(int databaseId)
    {
        return unitOfWork.ColumnValues.SelectColumnValuesDataObjectInDatabase(databaseId, "S");
    }

    public void DeleteColumnListValues(List<int> columnsIds)
    {
        if (columnsIds.IsListNullOrEmpty())
            return;

        int maxRecordsPerBatch = 1000;
        // Each delete filters on at most 1000 ids; 1500 ids run as two deletes of 1000 and 500.
        foreach (int[] chunk in columnsIds.Chunk(maxRecordsPerBatch))
            unitOfWork.ColumnValues.DeleteWhere(columnValues => chunk.Contains(columnValues.ColumnId));
    }

    public void DeleteColumnListValues(int databaseId)
    {
        // Removes the value rows of every column whose table belongs to the given database.
        unitOfWork.ColumnValues.DeleteWhere(columnValues => columnValues.Column.Table.DatabaseId == databaseId);
    }

    public void InsertColumnValues(List<ColumnNavigationObject> columnNavigationObjects)
    {
        if (columnNavigationObjects.IsListNullOrEmpty())
            return;

        int maxRecordsPerBatch = 1000;
        foreach (var values in columnNavigationObjects.Chunk(maxRecordsPerBatch))
        {
            foreach (var columnNavigationObject in values)
            {
                // Only an exact "S" takes the sample path; null or any other mode, including
                // lowercase "s", goes to the most-common-values path.
                if (columnNavigationObject.ValuesListMode == "S")
                    InsertRandomValues(columnNavigationObject);
                else
                    InsertMostPopularValues(columnNavigationObject);
            }
            // One save per chunk of up to 1000 navigation objects, after all their rows are
            // queued.
            unitOfWork.Save();
        }
    }

    private void InsertMostPopularValues(ColumnNavigationObject columnNavigation)
    {
        if (columnNavigation.FieldMostCommonlyUsedValues.IsNullOrEmpty())
            return;
        // The ?. short-circuits the whole chain, so a null value stays null instead of reaching
        // ToString or Truncate, and each entry keeps its count.
        var columnValues = columnNavigation.FieldMostCommonlyUsedValues.Select(columnValueObject => new ColumnValueObject(columnValueObject.Value?.ToString().Truncate(250), columnValueObject.Count)).ToList();
        if (columnValues.IsListNullOrEmpty()) return;
        
        var newColumnValues = new List<ColumnValues>();
        foreach (ColumnValueObject columnValue in columnValues)
        {
            var newColumnValue = new ColumnValues()
            {
                ColumnId = columnNavigation.ColumnId,
                Type = columnNavigation.ValuesListMode,
                Value = columnValue.Value,
                RowCount = columnValue.Count
            };
            newColumnValues.Add(newColumnValue);
        }
        unitOfWork.ColumnValues.InsertRange(newColumnValues);
    }

    private void InsertRandomValues(ColumnNavigationObject columnNavigation)
    {
        if (columnNavigation?.ObjectSampleData == null) return;

        // Only element 0 of each sample row is used, and the count is null because sample rows
        // carry none.
        var columnValues = columnNavigation.ObjectSampleData.Values.Select(valueObject => new ColumnValueObject(valueObject[0]?.ToString().Truncate(250), null)).ToList();
        if (columnValues.IsListNullOrEmpty()) return;

        var newColumnValues = new List<ColumnValues>();
        foreach (ColumnValueObject columnValue in columnValues)
        {
            var newColumnValue = new ColumnValues()
            {
                ColumnId = columnNavigation.ColumnId,
                Type = columnNavigation.ValuesListMode,
                Value = columnValue.Value,
                RowCount = null
            };
            newColumnValues.Add(newColumnValue);
        }
        unitOfWork.ColumnValues.InsertRange(newColumnValues);
    }
}
