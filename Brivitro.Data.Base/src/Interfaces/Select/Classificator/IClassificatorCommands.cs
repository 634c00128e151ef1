/*
 * Declares read queries for classification: classificators, their rules and stats, mask patterns
 * and mask presence. It also finds columns matching given field names. Mask queries come in
 * all-masks and single-mask-by-name pairs. The heavier lookups return Tasks and take a
 * CancellationToken ahead of the optional DbTransaction that every member ends with.
 */
using Brivitro.Model.Data.Classificator;
using System.Collections.Generic;
using System.Data.Common;
using System.Threading.Tasks;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Tables.Columns;

namespace Brivitro.Data.Base.Interfaces.Select.Classificator
{
    public interface IClassificatorCommands
    {
        List<ClassificatorDbDataModel> GetClassificators(DbTransaction transaction = null);
        List<ClassificationStats> GetClassificationStats(string customFieldFieldName, DbTransaction transaction = null);
        List<ClassificationRule> GetClassificationRules(int classificatorId, DbTransaction transaction = null);
        List<ClassificationMaskPattern> GetClassificationMasksPatterns(DbTransaction transaction = null);
        List<ClassificationMaskPattern> GetClassificationMaskPatterns(string maskName, DbTransaction transaction = null);
        List<ClassificationMaskPresence> GetClassificationMasksPresence(DbTransaction transaction = null);
        List<ClassificationMaskPresence> GetClassificationMaskPresence(string maskName, DbTransaction transaction = null);
        bool CheckIfMaskExists(string maskName, DbTransaction transaction = null);
        /// <summary>
        /// Filters by custom fields, field value names and database ids. Each is passed as an
        /// IEnumerable.
        /// </summary>
        Task<List<Classification>> GetClassifications(int classificatorId, IEnumerable<CustomField> fields, IEnumerable<string> fieldValueNames,
            IEnumerable<int> databasesIds, System.Threading.CancellationToken cancellationToken, DbTransaction transaction = null);
        List<string> GetFieldsTitlesForClassification(DbTransaction transaction = null);
        IEnumerable<ColumnWithTableAndDatabaseObject> GetColumnsWithTableAndDatabase(IEnumerable<string> fields, DbTransaction transaction = null);
        /// <summary>
        /// This overload differs from the synchronous one only by the required CancellationToken
        /// and its Task result.
        /// </summary>
        Task<IEnumerable<ColumnWithTableAndDatabaseObject>> GetColumnsWithTableAndDatabase(IEnumerable<string> fields, System.Threading.CancellationToken cancellationToken, DbTransaction transaction = null);
        Task<bool> CheckIfColumnValueProfilingIsDisabledByClassificationAsync(int columnId, System.Threading.CancellationToken cancellationToken, DbTransaction transaction = null);
    }
}
