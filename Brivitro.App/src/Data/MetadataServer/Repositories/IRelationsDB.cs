/*
 * Declares the repository contract for table relations over the Entity Framework TablesRelations
 * entity. It reads relations by area, table and key, builds join text for PDF output, and inserts,
 * updates and deletes relations. It also converts relation rows for synchronization. Write methods
 * take an optional owner Form and return a bool.
 */
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.UserControls.InterfaceTables.Model;
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Model.Data.Erd;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Brivitro.Model.Data.Tables.Relations;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.App.Data.MetadataServer.Repositories
{
    public interface IRelationsDB : IRepository<TablesRelations>
    {
        RelationForSynchronization ConvertRowToSynchronizationItem(RelationRow row, DatabaseRow database, int updateId);
        bool Delete(IEnumerable<int> relations, Form owner = null);
        List<RelationLinkObject> GetDataByArea(int areaId);
        List<RelationLinkObject> GetDataByRelationsWithOtherArea(int areaId);
        List<RelationLinkObject> GetDataBySavedNodesInArea(int areaId);
        List<RelationWithColumnAndUniqueConstraint> GetDataByTableWithColumnsAndUniqueConstraints(int tableId, bool notDeletedOnly = false);
        /// <summary>
        /// The result is a WinForms BindingList, and the custom-field support parameter defaults to
        /// null.
        /// </summary>
        BindingList<RelationRow> GetDataObjectByTableId(int tableId, bool contextShowSchema, App.Tools.CustomFields.CustomFieldsSupport customFieldsSupport = null);
        /// <summary>
        /// The long overload takes every part of both ends of the join as separate, mostly
        /// nullable, values. The short overload takes a RelationKeyDataObject row instead. Only the
        /// long overload has boldedSchemaAndTable, which defaults to false.
        /// </summary>
        string GetJoinForPDF(bool contextShowSchema, bool getPkRelations, int? relationTable, int? fkDatabaseId,
            bool? useFkSchema, string fkDatabase, int? fkTableId, string fkSchema, string fkTableName,
            string fkColumnPath, string fkColumnName, int? pkDatabaseId, bool? usePkSchema, string pkDatabase,
            int? pkTableId, string pkSchema, string pkTableName, string pkColumnPath, string pkColumnName, bool boldedSchemaAndTable = false);
        string GetJoinForPDF(bool contextShowSchema, int relationTable, RelationKeyDataObject row, bool getPkRelations);
        /// <summary>
        /// The isPk flag is passed in by the caller, and notDeletedOnly defaults to false.
        /// </summary>
        List<RelationKeyDataObject> GetKeyByTableDoc(int tableId, bool isPk, bool notDeletedOnly = false);
        List<RelationTablesIdPair> GetRelationTablesIDsByObject(int tableId, Form owner = null);
        /// <summary>
        /// Insert and Update each take a single RelationRow, while Delete takes an enumerable of
        /// relation ids.
        /// </summary>
        bool Insert(RelationRow relationRow, Form owner = null);
        bool Update(RelationRow relationRow, Form owner = null);
    }
}
