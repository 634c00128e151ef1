/*
 * Looks up columns in the metadata store by id through the injected unit of work. For each
 * matching column it returns the id, name, path and datatype as ColumnQueryData.
 */
using Brivitro.DataQuality.Interfaces;
using Brivitro.DataQuality.Models.FailedRows.Providers;
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.App.DataQuality.Services
{
    public class DesktopFailedRowsRepositoryDataProvider : IFailedRowsRepositoryDataProvider
    {
        private App.Data.MetadataServer.IUnitOfWork unitOfWork;

        public DesktopFailedRowsRepositoryDataProvider(App.Data.MetadataServer.IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public List<ColumnQueryData> GetColumnsQueryData(int[] columnIds)
        {
            var result = new List<ColumnQueryData>();

            // The id filter runs inside the query, so ids with no matching column are silently
            // dropped and the list can be shorter than columnIds. An empty array gives an empty
            // list. Repeated ids still yield one entry per column.
            result.AddRange(unitOfWork.Column.Query()
                .Where(column => columnIds.Contains(column.ColumnId))
                .Select(column => new ColumnQueryData()
                {
                    ColumnId = column.ColumnId,
                    Name = column.Name,
                    Path = column.Path,
                    ColumnDatatype = column.Datatype,
                }));

            return result;
        }
    }
}
