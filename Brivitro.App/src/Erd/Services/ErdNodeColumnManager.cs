/*
 * Adds and removes ERD node-column rows for diagram columns. InsertErdNodeColumns maps the
 * incoming objects and loads stored rows that might clash. It then inserts only the area and
 * column pairs that are not already stored, and saves once. On failure it reports the error,
 * rejects changes and returns false. DeleteErdNodeColumns passes the objects' node-column ids to
 * the repository's Delete.
 */
using AutoMapper;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Tools;
using Brivitro.App.Tools.ERD;
using Brivitro.App.Tools.Exceptions;
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Brivitro.App.Erd.Services;

public class ErdNodeColumnManager : IErdNodeColumnManager
{
    private readonly IUnitOfWork unitOfWork;
    private readonly IMapper mapper;

    public ErdNodeColumnManager(IUnitOfWork unitOfWork, IMapper mapper)
    {
        this.unitOfWork = unitOfWork;
        this.mapper = mapper;
    }

    public bool InsertErdNodeColumns(IEnumerable<NodeColumnDBObject> columns, Form owner = null)
    {
        try
        {
            var mappedColumns = mapper.Map<IEnumerable<ErdNodesColumns>>(columns);
            // This query loads a superset: every row whose area is any mapped area and whose
            // column is any mapped column. For example, mapped pairs (1, 7) and (2, 8) also load a
            // stored (1, 8), which the pair check below then ignores.
            var existingColumns = unitOfWork.ErdNodeColumn.Query().Where(erdNodeColumn =>
                mappedColumns.Select(mappedColumn => mappedColumn.AreaId).Contains(erdNodeColumn.AreaId)
                && mappedColumns.Select(mappedColumn => mappedColumn.ColumnId).Contains(erdNodeColumn.ColumnId)).ToList();

            // A column is inserted when no loaded row has both its area and its column id.
            foreach (var column in mappedColumns.Where(mappedColumn => !existingColumns.Any(a => a.AreaId == mappedColumn.AreaId
                                                    && a.ColumnId == mappedColumn.ColumnId)).ToList())
            {
                unitOfWork.ErdNodeColumn.Insert(column);
            }
            unitOfWork.Save();
        }
        catch (System.Exception e)
        {
            GeneralExceptionHandling.Handle(e, "Error while saving ERD nodes columns.", owner);
            unitOfWork.RejectChanges();
            return false;
        }
        return true;
    }

    public bool DeleteErdNodeColumns(IEnumerable<NodeColumnDBObject> columns, Form owner = null)
    {
        try
        {
            // A column with no NodeColumnId makes Value throw, and the catch turns that into a
            // false return.
            unitOfWork.ErdNodeColumn.Delete(columns.Select(c => c.NodeColumnId.Value));
        }
        catch (System.Exception e)
        {
            GeneralExceptionHandling.Handle(e, "Error while deleting ERD nodes columns.", owner);
            return false;
        }
        return true;
    }
}
