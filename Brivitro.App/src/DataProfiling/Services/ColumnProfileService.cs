/*
 * Replaces stored per-column profile rows through the unit of work. Rows can be deleted by a list
 * of column ids or for a whole database. New rows are built from the profile entries on each
 * navigation object's column. Inserts are queued per column and saved once for each group of up to
 * 1000 navigation objects; the delete methods make no Save call here.
 */
using System.Collections.Generic;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.DataProfiling.Models;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.DataProfiling;
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Linq;
using System;

namespace Brivitro.App.DataProfiling.Services;
public class ColumnProfileService : IColumnProfileService
{
    IUnitOfWork unitOfWork;

    public ColumnProfileService(IUnitOfWork unitOfWork)
    {
        this.unitOfWork = unitOfWork;
    }

    public void DeleteColumnProfiles(List<int> columnsIds)
    {
        if (columnsIds.IsListNullOrEmpty())
            return;
        
        int maxRecordsPerBatch = 1000;
        // Chunking keeps each Contains filter to at most 1000 ids, so 2500 ids become three
        // deletes of 1000, 1000 and 500.
        foreach (int[] chunk in columnsIds.Chunk(maxRecordsPerBatch))
            unitOfWork.ColumnProfile.DeleteWhere(columnProfile => chunk.Contains(columnProfile.ColumnId));
    }

    public void DeleteColumnProfiles(int databaseId)
    {
        // Filters through the column's table to its database id, removing every profile row under
        // that database in one call.
        unitOfWork.ColumnProfile.DeleteWhere(columnProfile => columnProfile.Column.Table.DatabaseId == databaseId);
    }

    public void InsertColumnProfiles(List<ColumnNavigationObject> columnNavigationObjects)
    {
        if (columnNavigationObjects.IsListNullOrEmpty())
            return;

        int maxRecordsPerBatch = 1000;
        foreach (var values in columnNavigationObjects.Chunk(maxRecordsPerBatch))
        {
            foreach (var columnNavigationObject in values)
            {
                InsertRangeColumnProfiles(columnNavigationObject.Column);
            }
            // Saves after each chunk, so if a later chunk fails the earlier ones have already been
            // saved.
            unitOfWork.Save();
        }
    }

    private void InsertRangeColumnProfiles(ColumnProfiledDataObject columnProfiledDataObject)
    {
        var columnProfile = columnProfiledDataObject?.ColumnProfile;
        // A null column or a null profile collection is skipped without error.
        if (columnProfile == null) return;
        var newColumnsProfiles = new List<ColumnProfile>();
        foreach (var columnProfileIterator in columnProfile)
        {
            var columnProfileNew = new ColumnProfile
            {
                ColumnId = columnProfileIterator.ColumnId,
                Type = columnProfileIterator.Type,
                GroupLabel = columnProfileIterator.GroupLabel,
                ValueSort = columnProfileIterator.ValueSort,
                RowCount = columnProfileIterator.RowCount,
                Source = columnProfileIterator.Source
            };

            // ValueMin and ValueMax are set only when their text form parses as a double with the
            // current culture, so "12.5" gives 12.5 while "abc" leaves the field at its default.
            if (double.TryParse(columnProfileIterator?.ValueMin?.ToString(),out double valueMin))
                columnProfileNew.ValueMin = valueMin;

            if (double.TryParse(columnProfileIterator?.ValueMax?.ToString(),out double valueMax))
                columnProfileNew.ValueMax = valueMax;

            newColumnsProfiles.Add(columnProfileNew);
        }
        unitOfWork.ColumnProfile.InsertRange(newColumnsProfiles);
    }
}
