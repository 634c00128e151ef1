/*
 * Queries documentation progress for a single object, for a table or view together with its
 * columns, for a custom field, across several object types, and for glossary terms.
 */
using Brivitro.App.Tools;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Desktop;
using Brivitro.Shared.Enums;
using System.Collections.Generic;

namespace Brivitro.App.Documentation.Services
{
    public interface IProgressService
    {
        /// <summary>
        /// The per-object queries take an id and an object type and return ProgressObject lists,
        /// while the two broad queries return ProgressWithIdAndTypeObject lists.
        /// </summary>
        List<ProgressObject> GetCustomFieldProgress(int id, SharedObjectTypeEnum.ObjectType type, string fieldName);
        List<ProgressWithIdAndTypeObject> GetDocumentationProgress(ProgressTypeModel progressType, IEnumerable<SharedObjectTypeEnum.ObjectType> objectTypes);
        List<ProgressObject> GetObjectProgress(int id, SharedObjectTypeEnum.ObjectType type);
        List<ProgressObject> GetSingleTableViewAndColumnsProgress(int id, SharedObjectTypeEnum.ObjectType type);
        List<ProgressWithIdAndTypeObject> GetTermsProgress(ProgressTypeModel progressType);
    }
}
