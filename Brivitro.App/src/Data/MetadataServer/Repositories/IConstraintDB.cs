/*
 * Declares the unique-constraint repository contract over the UniqueConstraints entity. It adds
 * reads by table id, insert and update of a UniqueConstraintRow, deletion by a BindingList of ids,
 * and conversion of a row and its table ObjectRow into a synchronization item.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Brivitro.App.Classes;
using Brivitro.App.Documentation;
using Brivitro.App.Tools;
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.App.History;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Model.Data;
using Brivitro.Model.Data.Tables.Constraints;
using Brivitro.Import.Models;
using Brivitro.App.Tools.CustomFields;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Shared.Enums;
using Brivitro.App.Classes.Synchronize;

namespace Brivitro.App.Data.MetadataServer.Repositories
{
    public interface IConstraintDB : IRepository<UniqueConstraints>
    {
        /// <summary>
        /// Needs a database id and an update id alongside the row and its table, and returns a
        /// synchronization object rather than a success flag.
        /// </summary>
        UniqueConstraintForSynchronization ConvertRowToSynchronizationItem(UniqueConstraintRow row, ObjectRow table, int databaseId, int updateId);
        bool Delete(BindingList<int> uniqueConstraints, Form owner = null);
        List<UniqueConstraintObject> GetDataByTable(int tableId, bool notDeletedOnly = false);
        List<UniqueConstraintWithColumnObject> GetDataByTableWithColumns(int tableId, bool notDeletedOnly = false);
        /// <summary>
        /// Returns a BindingList rather than a List, and is the only read in this interface that
        /// takes an optional CustomFieldsSupport, defaulting to null.
        /// </summary>
        BindingList<UniqueConstraintRow> GetDataObjectByTableId(int tableId, bool notDeletedOnly = false, CustomFieldsSupport customFieldsSupport = null);
        List<UniqueConstraintWithColumnObject> GetDataWithColumnsByTableDoc(int tableId, bool notDeletedOnly = false);        
        bool Insert(UniqueConstraintRow uniqueConstraintRow, Form owner = null);
        bool Update(UniqueConstraintRow uniqueConstraintRow, Form owner = null);
    }
}
