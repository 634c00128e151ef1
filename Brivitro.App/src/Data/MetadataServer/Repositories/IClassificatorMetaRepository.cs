/*
 * Declares the repository operations behind classification: saving and deleting classificators
 * against custom fields, managing masks with their patterns and presence, reading rules and
 * statistics, and updating column classifications. Some reads have async forms that take a
 * CancellationToken. The bulk column update can report progress through an optional
 * IProgressInvoker and BackgroundWorker.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.App.Classification.UserControls.Classes;
using Brivitro.App.Tools.CustomFields;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.DataProcessing.Classificator;
using Brivitro.DataProcessing.Synchronize.Classes;
using Brivitro.Helpers;
using Brivitro.Model.Data.Classificator;
using Brivitro.Model.Data.Tables.Columns;

namespace Brivitro.App.Data.MetadataServer.Repositories
{
    public interface IClassificatorMetaRepository : IRepository
    {
        void DeleteClassification(ClassificatorModelRow classificatorModelRow, CustomFieldsSupport customFieldsSupport);
        IEnumerable<ColumnWithTableAndDatabaseObject> GetColumnsWithTableAndDatabase(IEnumerable<string> fields);
        Task<IEnumerable<ColumnWithTableAndDatabaseObject>> GetColumnsWithTableAndDatabaseAsync(IEnumerable<string> fields, CancellationToken cancellationToken);
        List<ClassificatorCustomFieldContainer> GetCustomFields(CustomFieldsSupport customFieldsSupport, IClassificatorModel classificatorModel);
        /// <summary>
        /// This GetCustomFields overload starts from a set of classificator custom fields instead
        /// of a whole model and returns plain CustomFieldRow items.
        /// </summary>
        List<CustomFieldRow> GetCustomFields(CustomFieldsSupport customFieldsSupport, IEnumerable<ClassificatorCustomField> fields);
        /// <summary>
        /// classificatorId defaults to null, so a caller can look up a mask by name alone.
        /// </summary>
        ClassificationMaskRow GetMaskFromRepository(string maskName, int? classificatorId = null);
        List<ClassificationMaskRow> GetMasksFromRepositoryWithoutPresenceData();
        void SaveClassification(ClassificatorModelRow classificatorModelRow, CustomFieldsSupport customFieldsSupport);
        /// <summary>
        /// Takes the mask's earlier name alongside the mask itself.
        /// </summary>
        void SaveClassificationMask(ClassificationMaskRow mask, string originalMaskName);
        /// <summary>
        /// Takes two sets in one call: masks to delete and masks that changed.
        /// </summary>
        void SaveClassificationMasksPresence(IEnumerable<ClassificationMaskRow> masksToDelete, IEnumerable<ClassificationMaskRow> changedMasks);
        /// <summary>
        /// progressInvoker and worker both default to null, so the update can run without progress
        /// reporting.
        /// </summary>
        void UpdateColumnsClassifications(IEnumerable<Tools.ClassificationSummary.ClassificatorDataModel> data, IProgressInvoker progressInvoker = null, BackgroundWorker worker = null);
        void UpdateProfilingDisabled(List<ClassificatorModel> classificatorCustomFields);
        Task<bool> CheckIfColumnValueProfilingIsDisabledByClassificationAsync(int columnId, CancellationToken cancellationToken);
        bool CheckIfMaskExists(string maskName);
        IEnumerable<int> CustomFieldsId();
        List<ClassificationMaskPattern> GetClassificationMaskPatterns(string maskName);
        List<ClassificationMaskPresence> GetClassificationMaskPresence(string maskName);
        List<ClassificationMaskPattern> GetClassificationMasksPatterns();
        List<ClassificationMaskPresence> GetClassificationMasksPresence();
        List<ClassificationRule> GetClassificationRules(int classificatorId);
        /// <summary>
        /// Filters by classification id, custom field rows, field value names and database ids, and
        /// can be cancelled.
        /// </summary>
        Task<List<Brivitro.Model.Data.Classificator.Classification>> GetClassificationsAsync(int classificationId, IEnumerable<CustomFieldRow> rowFields, 
            IEnumerable<string> fieldValuesNames, IEnumerable<int> databasesIds, CancellationToken cancellationToken);
        List<ClassificationStats> GetClassificationStats(string customFieldFieldName);
        IEnumerable<ClassificatorModel> GetClassificators();
        List<string> GetFieldsTitlesForClassification();
        /// <summary>
        /// Takes five nullable field ids, one for each field slot.
        /// </summary>
        void UpdateClassification(int classificationId, int? field1Id, int? field2Id, int? field3Id, int? field4Id, int? field5Id);
    }
}
