/*
 * Contract for documentation progress queries. It extends only the non-generic IRepository, so it
 * has no entity CRUD members. Single-object members take an id and an object type and return
 * ProgressObject lists. The others take sets of object types, or only a field name, and return
 * ProgressWithIdAndTypeObject lists.
 */
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Desktop;
using Brivitro.Shared.Enums;
using System.Collections.Generic;

namespace Brivitro.Data.DataAccess.LocalDatabase.Repositories
{
    public interface IDocumentationProgressRepository : IRepository
    {
        List<ProgressObject> GetCustomFieldProgress(int id, SharedObjectTypeEnum.ObjectType type, string fieldName);
        List<ProgressObject> GetObjectProgress(int id, SharedObjectTypeEnum.ObjectType type);
        List<ProgressObject> GetSingleTableViewAndColumnsProgress(int id, SharedObjectTypeEnum.ObjectType type);
        List<ProgressWithIdAndTypeObject> GetTermsProgressForAll();
        /// <summary>
        /// Takes only a field name, while GetTermsProgressForAll takes no arguments.
        /// </summary>
        List<ProgressWithIdAndTypeObject> GetTermsProgressForCF(string fieldName);
        List<ProgressWithIdAndTypeObject> GetProgress(IEnumerable<SharedObjectTypeEnum.ObjectType> objectTypes);
        /// <summary>
        /// Like GetProgress, but also takes a custom field name.
        /// </summary>
        List<ProgressWithIdAndTypeObject> GetProgressForCustomField(
            IEnumerable<SharedObjectTypeEnum.ObjectType> objectTypes, string fieldName);

        List<ProgressWithIdAndTypeObject> GetProgressForTablesViewsAndColumns(
            IEnumerable<SharedObjectTypeEnum.ObjectType> objectTypes);
    }
}
