/*
 * Saves classificators, mask patterns and classification rules to an SQL database, one command per
 * private or public method. Each command is looked up by the calling method's name, filled with
 * values from the model objects and the current user name, and executed without reading results.
 * Public operations group several steps, which are passed as action lists or lambdas to
 * RunTransactionally together with the caller's transaction. Inserts read the new identity back
 * into the model's Id, so later steps in the same batch can see it. The batch helpers return early
 * on null or empty input, so callers may leave any list unset.
 */
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.Base.Interfaces.Manipulation.Classificator;
using Brivitro.Data.Base.Tools;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Actions;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Model.Data.Classificator;
using Brivitro.Model.Enums;
using Brivitro.Repository.Definitions;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;

namespace Brivitro.Data.Sql.Base.Commands.Manipulation.Classificator;
/// <summary>
/// Generic over the connection type so one set of command-building code serves any ADO.NET provider
/// whose connection can be created with a parameterless constructor.
/// </summary>
public class ClassificatorCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, IClassificatorCommands
    where ConnectionType : DbConnection, new()
{
    /// <summary>
    /// The section name passed to the base, together with each method's name, selects the stored
    /// command text used by GetCommand throughout this class.
    /// </summary>
    public ClassificatorCommandsBase(ConfigurationDataBase configurationData) : base(configurationData, "Manipulation.Classificator")
    {
    }

    #region Custom fields

    /// <summary>
    /// Each of the five custom-field ids is nullable and passed as it is, alongside the
    /// classification id and the current user as modifier; nothing is validated here.
    /// </summary>
    public void UpdateClassification(int classificationId, int? field1Id, int? field2Id, int? field3Id,
        int? field4Id, int? field5Id, DbTransaction transaction = null)
    {
        // The command is chosen by this method's name. The caller's transaction, if any, is
        // passed along, so the update runs inside it.
        GetCommand(MethodInfo.GetCurrentMethod(), transaction)
        .AddParameter("classificator_id", classificationId)
        .AddParameter("custom_field_1_id", field1Id)
        .AddParameter("custom_field_2_id", field2Id)
        .AddParameter("custom_field_3_id", field3Id)
        .AddParameter("custom_field_4_id", field4Id)
        .AddParameter("custom_field_5_id", field5Id)
        .AddParameter("modified_by", LoginStrategy.GetUserName())
        .ExecuteNonQueryManaged();
    }
    #endregion

    #region Masks
    /// <summary>
    /// Inserts every given pattern, then every given rule. Both lists go into one
    /// RunTransactionally call that receives the transaction handed to the outer lambda. A null or
    /// empty list adds no rows, because the batch helpers return early.
    /// </summary>
    public void InsertClassificationMask(
        IClassificationMaskPattern[] maskPatterns, IClassificationRule[] rulesToInsert, DbTransaction transaction = null)
    {
        RunTransactionally((internalTransaction) =>
        {
            RunTransactionally(internalTransaction,
                new ActionData<IClassificationMaskPattern[]>(InsertMaskPatterns, maskPatterns),
                new ActionData<IClassificationRule[]>(InsertRules, rulesToInsert));
        }, transaction);
    }

    /// <summary>
    /// Applies a whole mask edit as one batch: rename, then pattern inserts, deletes and updates,
    /// then rule inserts and rule deletes. Any of the arrays may be null or empty and that step
    /// becomes a no-op.
    /// </summary>
    public void UpdateClassificationMask(string originalMaskName, string newMaskName,
        IClassificationMaskPattern[] maskPatternsToInsert,
        int[] maskPatternsToDelete, IClassificationMaskPattern[] maskPatternsToUpdate,
        IClassificationRule[] rulesToInsert,
        int[] rulesToDelete, DbTransaction transaction = null)
    {
        RunTransactionally((internalTransaction) =>
        {
            // The rename is listed first, and the later rule deletion looks rules up by
            // newMaskName rather than originalMaskName, so it relies on the rename already being
            // applied within this transaction.
            RunTransactionally(internalTransaction,
                new ActionDataWithCommonParam<string, string>(UpdateMaskName, originalMaskName, newMaskName),
                new ActionData<IClassificationMaskPattern[]>(InsertMaskPatterns, maskPatternsToInsert),
                new ActionData<int[]>(DeleteMaskPatternsByIds, maskPatternsToDelete),
                new ActionData<IClassificationMaskPattern[]>(UpdateMaskPatterns, maskPatternsToUpdate),
                new ActionData<IClassificationRule[]>(InsertRules, rulesToInsert),
                new ActionData<Tuple<string, int[]>>(DeleteRulesByMaskNameAndClassificatorIds,
                    new Tuple<string, int[]>(newMaskName, rulesToDelete)));
        }, transaction);
    }

    /// <summary>
    /// Removes whole masks (patterns and rules), inserts new rules and deletes chosen rules, all
    /// passed to RunTransactionally with one transaction. Each tuple in rulesToDelete pairs a mask
    /// name with the classificator ids whose rules under that name go.
    /// </summary>
    public void SaveClassificationMasksPresence(string[] masksToDelete, IClassificationRule[] rulesToInsert,
        Tuple<string, int[]>[] rulesToDelete,
        DbTransaction transaction = null)
    {
        RunTransactionally((internalTransaction) =>
        {
            RunTransactionally(internalTransaction,
                new ActionData<string[]>(DeleteMasks, masksToDelete),
                new ActionData<IClassificationRule[]>(InsertRules, rulesToInsert),
                new ActionData<Tuple<string, int[]>[]>(DeleteRulesByMaskNameAndClassificatorIds, rulesToDelete));
        }, transaction);
    }

    /// <summary>
    /// Removes a mask by deleting its pattern rows and then all rules that carry its name. No row
    /// for the mask itself is touched, since the mask exists only as the name those rows share.
    /// </summary>
    public void DeleteClassificationMask(string maskName, DbTransaction transaction = null)
    {
        RunTransactionally((internalTransaction) =>
        {
            DeleteMaskPatternsByMaskName(maskName, internalTransaction);
            DeleteRulesByMaskName(maskName, internalTransaction);
        }, transaction);
    }

    /// <summary>
    /// Inserts one pattern row and writes the new identity back into maskPattern.Id, so the
    /// caller's object holds the key after the call.
    /// </summary>
    private void InsertMaskPattern(IClassificationMaskPattern maskPattern, DbTransaction transaction = null)
    {
        // Captured outside the lambda, because inside it GetCurrentMethod would report the
        // lambda's own method rather than InsertMaskPattern, and the command lookup by name would
        // miss.
        MethodBase method = MethodInfo.GetCurrentMethod();
        RunTransactionally((internalTransaction) =>
        {
            GetCommand(method, internalTransaction)
                .AddParameter("mask_name", maskPattern.MaskName)
                .AddParameter("pattern", maskPattern.Mask)
                .AddParameter("data_types", maskPattern.DataTypes)
                .AddParameter("is_column", maskPattern.IsColumn)
                .AddParameter("is_title", maskPattern.IsTitle)
                .AddParameter("is_description", maskPattern.IsDescription)
                .AddParameter("created_by", LoginStrategy.GetUserName())
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();

            // The identity is read with the same transaction as the insert. If GetIdentity returns
            // null, the Id becomes default, that is 0.
            maskPattern.Id =
                GetIdentity(internalTransaction, TablesDefinitions.ClassificatorMasks.TableName) ?? default;
        }, transaction);
    }

    /// <summary>
    /// Inserts patterns one at a time through InsertMaskPattern, each receiving the transaction
    /// RunTransactionally hands it, so each object gets its own Id.
    /// </summary>
    private void InsertMaskPatterns(IClassificationMaskPattern[] items, DbTransaction transaction = null)
    {
        if (items == null || !items.Any())
        {
            return;
        }

        // Assigning to a typed Action fixes the delegate signature that the generic
        // RunTransactionally overload expects for per-item work.
        Action<IClassificationMaskPattern, DbTransaction> action = InsertMaskPattern;
        RunTransactionally(action, items, transaction);
    }

    /// <summary>
    /// Deletes several masks; for each name both its patterns and its rules go, as in
    /// DeleteClassificationMask but batched. Patterns for all names are removed before any rules.
    /// </summary>
    private void DeleteMasks(string[] maskNames, DbTransaction transaction = null)
    {
        if (maskNames == null || !maskNames.Any())
        {
            return;
        }

        RunTransactionally((internalTransaction) =>
        {
            DeleteMaskPatternsByMaskNames(maskNames, internalTransaction);
            DeleteRulesByMaskNames(maskNames, internalTransaction);
        }, transaction);
    }

    /// <summary>
    /// Deletes every pattern row with this mask name; no rows match when the name is unknown, and
    /// nothing fails.
    /// </summary>
    private void DeleteMaskPatternsByMaskName(string maskName, DbTransaction transaction = null)
    {
        GetCommand(MethodInfo.GetCurrentMethod(), transaction)
            .AddParameter("mask_name", maskName)
            .ExecuteNonQueryManaged();
    }

    /// <summary>
    /// Runs DeleteMaskPatternsByMaskName once for each name in the array; a duplicate name just
    /// deletes nothing the second time.
    /// </summary>
    private void DeleteMaskPatternsByMaskNames(string[] maskNames, DbTransaction transaction = null)
    {
        if (maskNames == null || !maskNames.Any())
        {
            return;
        }

        Action<string, DbTransaction> action = DeleteMaskPatternsByMaskName;
        RunTransactionally(action, maskNames, transaction);
    }

    /// <summary>
    /// Deletes a single pattern row by its numeric key.
    /// </summary>
    private void DeleteMaskPatternById(int id, DbTransaction transaction = null)
    {
        GetCommand(MethodInfo.GetCurrentMethod(), transaction)
            .AddParameter("id", id)
            .ExecuteNonQueryManaged();
    }

    /// <summary>
    /// Adapter that lets the per-item batch runner, which works on ObjectId items here, reach the
    /// int overload through BaseId.
    /// </summary>
    private void DeleteMaskPatternById(ObjectId id, DbTransaction transaction = null)
    {
        DeleteMaskPatternById(id.BaseId, transaction);
    }

    private void DeleteMaskPatternsByIds(int[] ids, DbTransaction transaction = null)
    {
        if (ids == null || !ids.Any())
        {
            return;
        }

        // The declared Action type picks the ObjectId overload from the two DeleteMaskPatternById
        // methods.
        Action<ObjectId, DbTransaction> action = DeleteMaskPatternById;
        // Each id is wrapped as ObjectId with only BaseId set; for ids [4, 9] this makes two items
        // and two delete commands.
        RunTransactionally(action, ids.Select(o => new ObjectId { BaseId = o }).ToArray(), transaction);
    }

    /// <summary>
    /// Renames a mask in place for every row that carries the old name.
    /// </summary>
    private void UpdateMaskName(string oldMaskName, string newMaskName, DbTransaction transaction = null)
    {
        // Equal names skip the command entirely; this is ordinal string equality, so a change in
        // letter case still runs the rename, and two nulls count as equal.
        if (oldMaskName == newMaskName)
        {
            return;
        }

        GetCommand(MethodInfo.GetCurrentMethod(), transaction)
            .AddParameter("new_mask_name", newMaskName)
            .AddParameter("old_mask_name", oldMaskName)
            .ExecuteNonQueryManaged();
    }

    /// <summary>
    /// Overwrites every editable column of one pattern row found by maskPattern.Id; unlike insert
    /// it sets only modified_by and reads no identity back.
    /// </summary>
    private void UpdateMaskPattern(IClassificationMaskPattern maskPattern, DbTransaction transaction = null)
    {
        GetCommand(MethodInfo.GetCurrentMethod(), transaction)
            .AddParameter("id", maskPattern.Id)
            .AddParameter("mask_name", maskPattern.MaskName)
            .AddParameter("pattern", maskPattern.Mask)
            .AddParameter("data_types", maskPattern.DataTypes)
            .AddParameter("is_column", maskPattern.IsColumn)
            .AddParameter("is_title", maskPattern.IsTitle)
            .AddParameter("is_description", maskPattern.IsDescription)
            .AddParameter("modified_by", LoginStrategy.GetUserName())
            .ExecuteNonQueryManaged();
    }

    /// <summary>
    /// Updates each pattern in the array by its Id through UpdateMaskPattern; null or empty input
    /// does nothing.
    /// </summary>
    private void UpdateMaskPatterns(IClassificationMaskPattern[] items, DbTransaction transaction = null)
    {
        if (items == null || !items.Any())
        {
            return;
        }

        Action<IClassificationMaskPattern, DbTransaction> action = UpdateMaskPattern;
        RunTransactionally(action, items, transaction);
    }

    #endregion

    #region Rules

    /// <summary>
    /// Inserts one rule row linking a classificator to a mask name with up to five custom field
    /// values, then stores the new identity in rule.Id.
    /// </summary>
    private void InsertRule(IClassificationRule rule, DbTransaction transaction = null)
    {
        // Taken before the lambda for the same reason as in InsertMaskPattern: the command is
        // chosen by this method's name, not the lambda's.
        MethodBase method = MethodInfo.GetCurrentMethod();
        RunTransactionally((internalTransaction) =>
        {
            GetCommand(method, internalTransaction)
                .AddParameter("classificator_id", rule.ClassificatorId)
                .AddParameter("mask_name", rule.MaskName)
                .AddParameter("custom_field_1_value", rule.GetCustomFieldValue(1))
                .AddParameter("custom_field_2_value", rule.GetCustomFieldValue(2))
                .AddParameter("custom_field_3_value", rule.GetCustomFieldValue(3))
                .AddParameter("custom_field_4_value", rule.GetCustomFieldValue(4))
                .AddParameter("custom_field_5_value", rule.GetCustomFieldValue(5))
                .AddParameter("created_by", LoginStrategy.GetUserName())
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();

            // If no identity comes back, rule.Id is set to 0 instead of staying as it was.
            rule.Id =
                GetIdentity(internalTransaction, TablesDefinitions.ClassificatorRules.TableName) ?? default;
        }, transaction);
    }

    /// <summary>
    /// Inserts each rule in order through InsertRule; null or empty input returns before any
    /// transaction work.
    /// </summary>
    private void InsertRules(IClassificationRule[] items, DbTransaction transaction = null)
    {
        if (items == null || !items.Any())
        {
            return;
        }

        Action<IClassificationRule, DbTransaction> action = InsertRule;
        RunTransactionally(action, items, transaction);
    }

    /// <summary>
    /// Updates only the five custom field values and the modifier of the rule with rule.Id;
    /// classificator id and mask name are not sent, so they stay as stored. The values here come
    /// from the CustomField_N_Value properties rather than GetCustomFieldValue.
    /// </summary>
    public void UpdateRule(IClassificationRule rule, DbTransaction transaction = null)
    {
        GetCommand(MethodInfo.GetCurrentMethod(), transaction)
        .AddParameter("id", rule.Id)
        .AddParameter("custom_field_1_value", rule.CustomField_1_Value)
        .AddParameter("custom_field_2_value", rule.CustomField_2_Value)
        .AddParameter("custom_field_3_value", rule.CustomField_3_Value)
        .AddParameter("custom_field_4_value", rule.CustomField_4_Value)
        .AddParameter("custom_field_5_value", rule.CustomField_5_Value)
        .AddParameter("modified_by", LoginStrategy.GetUserName())
        .ExecuteNonQueryManaged();
    }

    /// <summary>
    /// Batch wrapper over UpdateRule, used by UpdateClassificator for the rules to change.
    /// </summary>
    private void UpdateRules(IClassificationRule[] items, DbTransaction transaction = null)
    {
        if (items == null || !items.Any())
        {
            return;
        }

        Action<IClassificationRule, DbTransaction> action = UpdateRule;
        RunTransactionally(action, items, transaction);
    }

    /// <summary>
    /// Deletes every rule whose mask name matches, across all classificators.
    /// </summary>
    private void DeleteRulesByMaskName(string maskName, DbTransaction transaction = null)
    {
        GetCommand(MethodInfo.GetCurrentMethod(), transaction)
            .AddParameter("mask_name", maskName)
            .ExecuteNonQueryManaged();
    }

    /// <summary>
    /// Runs DeleteRulesByMaskName for each name; null or empty input does nothing.
    /// </summary>
    private void DeleteRulesByMaskNames(string[] maskNames, DbTransaction transaction = null)
    {
        if (maskNames == null || !maskNames.Any())
        {
            return;
        }

        Action<string, DbTransaction> action = DeleteRulesByMaskName;
        RunTransactionally(action, maskNames, transaction);
    }

    /// <summary>
    /// Deletes the rules that match both the mask name and the classificator id.
    /// </summary>
    private void DeleteRulesByMaskNameAndClassificatorId(string maskName, int classificatorId, DbTransaction transaction = null)
    {
        GetCommand(MethodInfo.GetCurrentMethod(), transaction)
            .AddParameter("mask_name", maskName)
            .AddParameter("classificator_id", classificatorId)
            .ExecuteNonQueryManaged();
    }

    /// <summary>
    /// Runs the single-tuple overload for each element; the declared Action type selects that
    /// overload by its Tuple parameter.
    /// </summary>
    private void DeleteRulesByMaskNameAndClassificatorIds(Tuple<string, int[]>[] rulesToDelete, DbTransaction transaction = null)
    {
        Action<Tuple<string, int[]>, DbTransaction> action = DeleteRulesByMaskNameAndClassificatorIds;
        RunTransactionally(action, rulesToDelete, transaction);
    }

    /// <summary>
    /// A null tuple or a null or empty id list returns without work. The mask name is not checked
    /// before use.
    /// </summary>
    private void DeleteRulesByMaskNameAndClassificatorIds(Tuple<string, int[]> rulesToDelete, DbTransaction transaction = null)
    {
        if (rulesToDelete == null || rulesToDelete.Item2 == null || !rulesToDelete.Item2.Any())
        {
            return;
        }

        // The lambda closes over the mask name, so each item only carries an id; for ("Names", [3,
        // 5]) it issues deletes for ("Names", 3) and ("Names", 5).
        Action<ObjectId, DbTransaction> action = (x, y) => DeleteRulesByMaskNameAndClassificatorId(rulesToDelete.Item1, x.BaseId, y);
        RunTransactionally(action, rulesToDelete.Item2.Select(o => new ObjectId { BaseId = o }).ToArray(), transaction);
    }

    /// <summary>
    /// Deletes one rule row by its key.
    /// </summary>
    private void DeleteRuleById(int id, DbTransaction transaction = null)
    {
        GetCommand(MethodInfo.GetCurrentMethod(), transaction)
            .AddParameter("id", id)
            .ExecuteNonQueryManaged();
    }

    /// <summary>
    /// Bridges ObjectId items to the int overload for the batch runner.
    /// </summary>
    private void DeleteRuleById(ObjectId id, DbTransaction transaction = null)
    {
        DeleteRuleById(id.BaseId, transaction);
    }

    /// <summary>
    /// Deletes rules by their keys; with ids [1, 2, 3] it issues three single-row deletes.
    /// </summary>
    private void DeleteRulesByIds(int[] ids, DbTransaction transaction = null)
    {
        if (ids == null || !ids.Any())
        {
            return;
        }

        Action<ObjectId, DbTransaction> action = DeleteRuleById;
        RunTransactionally(action, ids.Select(o => new ObjectId { BaseId = o }).ToArray(), transaction);
    }
    #endregion

    #region Classificator
    /// <summary>
    /// Removes a classificator: its rules are listed before its own row, and both steps go to
    /// RunTransactionally with the transaction of the outer lambda.
    /// </summary>
    public void DeleteClassificator(int classificatorId, DbTransaction transaction = null)
    {
        RunTransactionally((internalTransaction) =>
        {
            RunTransactionally(internalTransaction,
                new ActionData<int>(DeleteRulesByClassificatorId, classificatorId),
                new ActionData<int>(DeleteClassificatorById, classificatorId));
        }, transaction);
    }

    /// <summary>
    /// Removes every rule of the classificator regardless of mask name. Unlike most helpers its
    /// transaction parameter has no default.
    /// </summary>
    private void DeleteRulesByClassificatorId(int classificatorId, DbTransaction transaction)
    {
        GetCommand(MethodInfo.GetCurrentMethod(), transaction)
            .AddParameter("classificator_id", classificatorId)
            .ExecuteNonQueryManaged();
    }


    /// <summary>
    /// Creates a classificator and then its rules. Because InsertClassificator is listed first and
    /// writes the new key into classificatorModel.Id, rules built with that id can be saved in the
    /// same batch.
    /// </summary>
    public void SaveClassificator(IClassificatorModel classificatorModel, IClassificationRule[] rules, DbTransaction transaction = null)
    {
        RunTransactionally((internalTransaction) =>
        {
            RunTransactionally(internalTransaction,
                new ActionData<IClassificatorModel>(InsertClassificator, classificatorModel),
                new ActionData<IClassificationRule[]>(InsertRules, rules));
        }, transaction);
    }

    /// <summary>
    /// Updates the classificator's own row, then inserts, updates and deletes rules in that listed
    /// order. Any rule list may be null or empty.
    /// </summary>
    public void UpdateClassificator(IClassificatorModel classificatorModel, IClassificationRule[] rulesToInsert,
        IClassificationRule[] rulesToUpdate, int[] rulesToDelete, DbTransaction transaction = null)
    {
        RunTransactionally((internalTransaction) =>
        {
            RunTransactionally(internalTransaction,
                new ActionData<IClassificatorModel>(UpdateClassificator, classificatorModel),
                new ActionData<IClassificationRule[]>(InsertRules, rulesToInsert),
                new ActionData<IClassificationRule[]>(UpdateRules, rulesToUpdate),
                new ActionData<int[]>(DeleteRulesByIds, rulesToDelete));
        }, transaction);
    }

    /// <summary>
    /// Inserts the classificator row with title, descriptions and five custom field names,
    /// definitions and class ids, then stores the generated key in classificatorModel.Id. Profiling
    /// flags are not part of the insert.
    /// </summary>
    private void InsertClassificator(IClassificatorModel classificatorModel, DbTransaction transaction = null)
    {
        // Captured here because inside the lambda GetCurrentMethod would name the lambda, and
        // GetCommand looks up the command by this method's name.
        MethodBase method = MethodInfo.GetCurrentMethod();
        RunTransactionally((internalTransaction) =>
        {
            GetCommand(method, internalTransaction)
                .AddParameter("title", classificatorModel.Title)
                .AddParameter("display_name", classificatorModel.DisplayName)
                .AddParameter("description", classificatorModel.Description)
                .AddParameter("description_plain", classificatorModel.DescriptionPlain)
                .AddParameter("description_search", classificatorModel.DescriptionSearch)
                .AddParameter("custom_field_1_name", classificatorModel.GetFieldName(1))
                .AddParameter("custom_field_2_name", classificatorModel.GetFieldName(2))
                .AddParameter("custom_field_3_name", classificatorModel.GetFieldName(3))
                .AddParameter("custom_field_4_name", classificatorModel.GetFieldName(4))
                .AddParameter("custom_field_5_name", classificatorModel.GetFieldName(5))
                .AddParameter("custom_field_1_definition", classificatorModel.GetFieldDefinition(1))
                .AddParameter("custom_field_2_definition", classificatorModel.GetFieldDefinition(2))
                .AddParameter("custom_field_3_definition", classificatorModel.GetFieldDefinition(3))
                .AddParameter("custom_field_4_definition", classificatorModel.GetFieldDefinition(4))
                .AddParameter("custom_field_5_definition", classificatorModel.GetFieldDefinition(5))
                .AddParameter("custom_field_1_class_id", classificatorModel.GetFieldClassId(1))
                .AddParameter("custom_field_2_class_id", classificatorModel.GetFieldClassId(2))
                .AddParameter("custom_field_3_class_id", classificatorModel.GetFieldClassId(3))
                .AddParameter("custom_field_4_class_id", classificatorModel.GetFieldClassId(4))
                .AddParameter("custom_field_5_class_id", classificatorModel.GetFieldClassId(5))
                .AddParameter("created_by", LoginStrategy.GetUserName())
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();

            // With no identity returned the model's Id falls back to 0.
            classificatorModel.Id =
                GetIdentity(internalTransaction, TablesDefinitions.Classificators.TableName) ?? default;
        }, transaction);
    }

    /// <summary>
    /// Rewrites every column of the classificator with classificatorModel.Id, including the ten
    /// profiling flags: two flags (distribution and values) for each of the five custom fields.
    /// </summary>
    private void UpdateClassificator(IClassificatorModel classificatorModel, DbTransaction transaction = null)
    {
        GetCommand(MethodInfo.GetCurrentMethod(), transaction)
            .AddParameter("classificator_id", classificatorModel.Id)
            .AddParameter("title", classificatorModel.Title)
            .AddParameter("display_name", classificatorModel.DisplayName)
            .AddParameter("description", classificatorModel.Description)
            .AddParameter("description_plain", classificatorModel.DescriptionPlain)
            .AddParameter("description_search", classificatorModel.DescriptionSearch)
            .AddParameter("custom_field_1_name", classificatorModel.GetFieldName(1))
            .AddParameter("custom_field_2_name", classificatorModel.GetFieldName(2))
            .AddParameter("custom_field_3_name", classificatorModel.GetFieldName(3))
            .AddParameter("custom_field_4_name", classificatorModel.GetFieldName(4))
            .AddParameter("custom_field_5_name", classificatorModel.GetFieldName(5))
            .AddParameter("custom_field_1_definition", classificatorModel.GetFieldDefinition(1))
            .AddParameter("custom_field_2_definition", classificatorModel.GetFieldDefinition(2))
            .AddParameter("custom_field_3_definition", classificatorModel.GetFieldDefinition(3))
            .AddParameter("custom_field_4_definition", classificatorModel.GetFieldDefinition(4))
            .AddParameter("custom_field_5_definition", classificatorModel.GetFieldDefinition(5))
            .AddParameter("custom_field_1_class_id", classificatorModel.GetFieldClassId(1))
            .AddParameter("custom_field_2_class_id", classificatorModel.GetFieldClassId(2))
            .AddParameter("custom_field_3_class_id", classificatorModel.GetFieldClassId(3))
            .AddParameter("custom_field_4_class_id", classificatorModel.GetFieldClassId(4))
            .AddParameter("custom_field_5_class_id", classificatorModel.GetFieldClassId(5))
            .AddParameter("custom_field_1_profiling_distribution_disabled",
                classificatorModel.GetFieldProfilingDisabled(1, ProfilingDisabledType.Distribution))
            .AddParameter("custom_field_2_profiling_distribution_disabled",
                classificatorModel.GetFieldProfilingDisabled(2, ProfilingDisabledType.Distribution))
            .AddParameter("custom_field_3_profiling_distribution_disabled",
                classificatorModel.GetFieldProfilingDisabled(3, ProfilingDisabledType.Distribution))
            .AddParameter("custom_field_4_profiling_distribution_disabled",
                classificatorModel.GetFieldProfilingDisabled(4, ProfilingDisabledType.Distribution))
            .AddParameter("custom_field_5_profiling_distribution_disabled",
                classificatorModel.GetFieldProfilingDisabled(5, ProfilingDisabledType.Distribution))
            .AddParameter("custom_field_1_profiling_values_disabled",
                classificatorModel.GetFieldProfilingDisabled(1, ProfilingDisabledType.Values))
            .AddParameter("custom_field_2_profiling_values_disabled",
                classificatorModel.GetFieldProfilingDisabled(2, ProfilingDisabledType.Values))
            .AddParameter("custom_field_3_profiling_values_disabled",
                classificatorModel.GetFieldProfilingDisabled(3, ProfilingDisabledType.Values))
            .AddParameter("custom_field_4_profiling_values_disabled",
                classificatorModel.GetFieldProfilingDisabled(4, ProfilingDisabledType.Values))
            .AddParameter("custom_field_5_profiling_values_disabled",
                classificatorModel.GetFieldProfilingDisabled(5, ProfilingDisabledType.Values))
            .AddParameter("modified_by", LoginStrategy.GetUserName())
            .ExecuteNonQueryManaged();
    }

    /// <summary>
    /// Writes only the ten profiling flags and the modifier of one classificator, leaving names,
    /// definitions and descriptions as stored.
    /// </summary>
    private void UpdateClassificatorProfilingDisabled(IClassificatorModel classificatorModel, DbTransaction transaction = null)
    {
        GetCommand(MethodInfo.GetCurrentMethod(), transaction)
            .AddParameter("classificator_id", classificatorModel.Id)
            .AddParameter("custom_field_1_profiling_distribution_disabled",
                classificatorModel.GetFieldProfilingDisabled(1, ProfilingDisabledType.Distribution))
            .AddParameter("custom_field_2_profiling_distribution_disabled",
                classificatorModel.GetFieldProfilingDisabled(2, ProfilingDisabledType.Distribution))
            .AddParameter("custom_field_3_profiling_distribution_disabled",
                classificatorModel.GetFieldProfilingDisabled(3, ProfilingDisabledType.Distribution))
            .AddParameter("custom_field_4_profiling_distribution_disabled",
                classificatorModel.GetFieldProfilingDisabled(4, ProfilingDisabledType.Distribution))
            .AddParameter("custom_field_5_profiling_distribution_disabled",
                classificatorModel.GetFieldProfilingDisabled(5, ProfilingDisabledType.Distribution))

            .AddParameter("custom_field_1_profiling_values_disabled",
                classificatorModel.GetFieldProfilingDisabled(1, ProfilingDisabledType.Values))
            .AddParameter("custom_field_2_profiling_values_disabled",
                classificatorModel.GetFieldProfilingDisabled(2, ProfilingDisabledType.Values))
            .AddParameter("custom_field_3_profiling_values_disabled",
                classificatorModel.GetFieldProfilingDisabled(3, ProfilingDisabledType.Values))
            .AddParameter("custom_field_4_profiling_values_disabled",
                classificatorModel.GetFieldProfilingDisabled(4, ProfilingDisabledType.Values))
            .AddParameter("custom_field_5_profiling_values_disabled",
                classificatorModel.GetFieldProfilingDisabled(5, ProfilingDisabledType.Values))
            .AddParameter("modified_by", LoginStrategy.GetUserName())
            .ExecuteNonQueryManaged();
    }


    /// <summary>
    /// Deletes the classificator row itself; DeleteClassificator lists the removal of its rules
    /// before this step.
    /// </summary>
    private void DeleteClassificatorById(int classificatorId, DbTransaction transaction = null)
    {
        GetCommand(MethodInfo.GetCurrentMethod(), transaction)
            .AddParameter("classificator_id", classificatorId)
            .ExecuteNonQueryManaged();
    }

    /// <summary>
    /// A null list does nothing. Each model is updated on its own call in list order, and the
    /// given transaction is passed to these calls.
    /// </summary>
    public void SaveClassificatorProfilingDisabled(List<ClassificatorModel> classificatorCustomFields, DbTransaction transaction = null)
    {
        // An empty list runs the loop zero times and sends no commands.
        if (classificatorCustomFields == null) return;

        foreach (var classifierModel in classificatorCustomFields)
        {
            // Unlike the other public methods this does not go through RunTransactionally, so the
            // updates share only the transaction the caller passed.
            UpdateClassificatorProfilingDisabled(classifierModel, transaction);
        }
    }
    #endregion
}
