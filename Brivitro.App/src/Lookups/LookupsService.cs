/*
 * Manages lookups and their values through the unit-of-work repositories: menu projections,
 * refreshing values from linked columns, and creating, updating, moving and deleting lookups.
 * Refreshing projects each linked column into a LinkingObjectInfo, loads its values through
 * LookupsHelper over a database connection, and passes them to LinkColumnAndAddValuesAsync. That
 * method caps a lookup at 100000 values before the repository links the column. The designer
 * methods turn rows into command values, save them, copy generated ids back onto the rows, and
 * only then save custom field values. Several methods drive the shared progress wait form, and
 * some close it in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Classes.Synchronize.Lookups;
using Brivitro.App.Community.Services;
using Brivitro.App.Data.General.Results;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.DataProfiling.Services;
using Brivitro.App.Forms.Lookups;
using Brivitro.App.LoginFormTools.Tools.Enums;
using Brivitro.App.Notifications;
using Brivitro.App.Tools.CommandLine.Tools;
using Brivitro.App.Tools.Exceptions;
using Brivitro.CustomControls;
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.DataProcessing.CustomFields;
using Brivitro.Helpers.Extensions;
using Brivitro.Import.Interfaces.Exceptions;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.Lookups;
using Brivitro.Shared.Enums;
using Brivitro.Shared.Tools.Utils;
using Lookup = Brivitro.Data.Base.Commands.Parameters.Types.Lookup;
using LookupEntity = Brivitro.Repository.EntityFrameworkModel.Models.Lookups;
using LookupValueFromDatabase = Brivitro.Data.Base.Commands.Parameters.Types.LookupValueFromDatabase;

namespace Brivitro.App.Lookups;

/// <summary>
/// Repository work goes through the injected unit of work, except
/// UpdateLookup(LookupObjectWithoutDescription), which also uses StaticData for following and
/// notifications. Data profiling services are only passed on to LookupsHelper when values are
/// loaded.
/// </summary>
public class LookupsService : ILookupsService
{
    private IUnitOfWork _unitOfWork;
    private IDataProfilingService _dataProfilingService;
    private IDataProfilingManagerService _dataProfilingManagerService;
    
    public LookupsService(IUnitOfWork unitOfWork, IDataProfilingService dataProfilingService, IDataProfilingManagerService dataProfilingManagerService)
    {
        _unitOfWork = unitOfWork;
        _dataProfilingService = dataProfilingService;
        _dataProfilingManagerService = dataProfilingManagerService;
    }

    /// <summary>
    /// GetLookupWithDatabase is used because ConvertToObjectForMenuObject reads the lookup's
    /// Database properties.
    /// </summary>
    public ObjectForMenuObject GetLookupForMenuObject(int lookupId)
    {
        var lookup = _unitOfWork.Lookups.GetLookupWithDatabase(lookupId);
        return ConvertToObjectForMenuObject(lookup);
    }

    public IEnumerable<ObjectForMenuObject> GetLookupsByDatabaseForMenu(int databaseId)
    {
        // Lookups are sorted by name before projection. The Select is lazy, so each lookup is
        // converted when the caller enumerates the result.
        var lookups = _unitOfWork.Lookups.GetLookupsByDatabaseForMenu(databaseId).OrderBy(l => l.Name).ToList();
        return lookups.Select(l => ConvertToObjectForMenuObject(l));
    }

    /// <summary>
    /// Throws LookupNotFoundException for an unknown id. Otherwise refreshes every column linked to
    /// the lookup across all databases, and only for databases that answer a connection test. One
    /// local token source is shared by every load and link in the call.
    /// </summary>
    public async Task RefreshLookupValuesAsync(int lookupId, IExceptionHandler exceptionHandler)
    {
        var cancellationTokenSource = new CancellationTokenSource();
        if (!_unitOfWork.Lookups.Query().Any(x => x.LookupId == lookupId))
        {
            throw new LookupNotFoundException(lookupId);
        }
        // A column belongs either to a table or to a report. When Table is null, each field of the
        // LinkingObjectInfo is taken from the report instead.
        var linkingObjects = _unitOfWork.Column.Query()
        .Where(x => x.LookupId == lookupId)
        .Select(x => new LinkingObjectInfo(x.Table == null ? x.Report.Database.DatabaseId : x.Table.Database.DatabaseId,
                                           x.Table == null ? x.Report.Database.Name : x.Table.Database.Name,
                                           x.Table == null ? x.Report.Id : x.Table.Id,
                                           x.Table == null ? x.Report.Name : x.Table.Name,
                                           x.Table == null ? x.Report.Title : x.Table.Title,
                                           x.Table == null ? x.Report.Schema : x.Table.Schema,
                                           x.Table == null ? x.Report.ObjectType : x.Table.ObjectType,
                                           x.Table == null ? x.Report.Subtype : x.Table.Subtype,
                                           x.ColumnId,
                                           x.Name))
        .ToList();
        // Columns without a database id are dropped. Grouping by database id means each database
        // gets one connection test, not one per column.
        var linkingObjectsWithDatabaseIds = linkingObjects.Where(x => x.DatabaseId.HasValue).ToLookup(x => x.DatabaseId.Value);//connecting only once to the database
        var databaseDictionary = new Dictionary<int, DatabaseRow>();
        // First pass: only databases whose TryConnectionAsync succeeds go into the dictionary. A
        // failed test just leaves the database out.
        foreach (var linkingObjectsWithDatabaseId in linkingObjectsWithDatabaseIds)
        {
            var databaseId = linkingObjectsWithDatabaseId.Key;
            var database = _unitOfWork.Database.GetDataById(databaseId);
            var databaseRow = new DatabaseRow(database);
            if ((await databaseRow.TryConnectionAsync(exceptionHandler, cancellationTokenSource.Token)).IsSuccess)
            {
                databaseDictionary.Add(databaseId, databaseRow);
            }
        }

        // Second pass: columns of databases missing from the dictionary are skipped. A database
        // that failed to connect is never queried for values.
        foreach (var linkingObjectsWithDatabaseId in linkingObjectsWithDatabaseIds)
        {
            var databaseId = linkingObjectsWithDatabaseId.Key;
            if (!databaseDictionary.TryGetValue(databaseId, out var databaseRow))
            {
                continue;
            }
            
            var linkingColumns = linkingObjectsWithDatabaseId.ToList();

            foreach (var linkingColumn in linkingColumns)
            {
                // Values are read from the column's own object, converted to lookup values and
                // linked. The -1 minor step is passed to the repository as the progress step size.
                var values = await LookupsHelper.LoadValuesFromDatabaseAsync(linkingColumn.ColumnId, linkingColumn.TableSimpleData,
                    databaseRow, exceptionHandler, _dataProfilingService,
                    _dataProfilingManagerService, cancellationTokenSource);
                var lookupsValues = LookupsHelper.ConvertToLookupValues(linkingColumn.ColumnId, values);
                await LinkColumnAndAddValuesAsync(lookupId, linkingColumn.ColumnId, lookupsValues, cancellationTokenSource.Token, -1);
            }
        }
    }

    /// <summary>
    /// Refreshes every lookup that has a column in the given database, using the supplied row as
    /// the connection without testing it. Any exception, including the argument checks, ends the
    /// run and becomes Result.Error carrying the exception message. Lookups not yet processed at
    /// that point stay unrefreshed.
    /// </summary>
    public async Task<Result> RefreshLookupsValuesByDatabaseIdAsync(DatabaseRow databaseRow, IExceptionHandler exceptionHandler, Tools.CommandLine.Tools.Log log)
    {
        var cancellationTokenSource = new CancellationTokenSource();
        try
        {
            ArgumentNullException.ThrowIfNull(databaseRow, "databaseRow");
            // Id is nullable, so a row with no id is rejected here, before Value is read.
            ArgumentNullException.ThrowIfNull(databaseRow.Id, "Id");
            var databaseId = databaseRow.Id.Value;

            // Selects a lookup if any of its columns lives in a table or a report of this
            // database.
            var lookupIds = _unitOfWork.Lookups.Query().Where(lookup =>
                lookup.Columns.Any(column => column.Table.DatabaseId == databaseId || column.Report.DatabaseId == databaseId))
                .Select(x => x.LookupId).ToList();
            
            log?.Write($"Number of lookups for refreshing: {lookupIds.Count}");
            foreach (var lookupId in lookupIds)
            {
                log?.Write($"Processing lookup: {lookupId}");
                // Unlike RefreshLookupValuesAsync, only columns of this database are taken. The
                // lookup's columns in other databases are left untouched.
                var linkingObjects = _unitOfWork.Column.Query().Where(column => column.LookupId == lookupId && (column.Table.DatabaseId == databaseId || column.Report.DatabaseId == databaseId)).Select(x => new LinkingObjectInfo(x.Table == null ? x.Report.Database.DatabaseId : x.Table.Database.DatabaseId, x.Table == null ? x.Report.Database.Name : x.Table.Database.Name, x.Table == null ? x.Report.Id : x.Table.Id, x.Table == null ? x.Report.Name : x.Table.Name, x.Table == null ? x.Report.Title : x.Table.Title, x.Table == null ? x.Report.Schema : x.Table.Schema, x.Table == null ? x.Report.ObjectType : x.Table.ObjectType, x.Table == null ? x.Report.Subtype : x.Table.Subtype, x.ColumnId, x.Name)).ToList();

                foreach (var linkingObject in linkingObjects)
                {
                    log?.Write($"Processing linked column: {linkingObject.ColumnId}");
                    var values = await LookupsHelper.LoadValuesFromDatabaseAsync(linkingObject.ColumnId, linkingObject.TableSimpleData,
                        databaseRow, exceptionHandler, _dataProfilingService,
                        _dataProfilingManagerService, cancellationTokenSource);
                    var lookupsValues = LookupsHelper.ConvertToLookupValues(linkingObject.ColumnId, values);
                    var result = await LinkColumnAndAddValuesAsync(lookupId, linkingObject.ColumnId, lookupsValues, cancellationTokenSource.Token, -1);
                    // Success and Cancel both log counts and move on. Only
                    // OperationCompletedNotSuccessfully throws, using the result's exception or a
                    // generic one, and the outer catch turns it into an error result.
                    if (result.ActionResult != ActionResultEnum.ActionResult.OperationCompletedNotSuccessfully)
                    {
                        log?.Write($"Number of added values: {result?.NumberOfAddedValues}");
                        log?.Write($"Number of omitted values: {result?.NumberOfOmittedValues}");
                        continue;
                    }
                    throw result?.Exception ?? new Exception("Linking column and adding values have failed");
                }
            }

            return Result.Success();
        }
        catch (Exception e)
        {
            return Result.Error(String.Empty, e.Message);
        }
    }
    
    /// <summary>
    /// Links a column to a lookup and adds its values without letting the lookup exceed 100000
    /// values. Values already in the lookup get their existing ValueId and are still passed on. New
    /// values beyond the remaining room are left out. Failures are returned as a result rather than
    /// thrown, and cancellation becomes Cancel.
    /// </summary>
    public async Task<LinkColumnWithValuesResultExtended> LinkColumnAndAddValuesAsync(int lookupId, int columnId,
        List<LookupValueFromDatabase> allColumnValues, CancellationToken cancellationToken, int minorActionStep)
    {
        try
        {
            // A non-positive column id or a null list counts as success with nothing linked.
            if (columnId <= 0 || allColumnValues == null)
            {
                return new LinkColumnWithValuesResultExtended(ActionResultEnum.ActionResult.OperationCompletedSuccessfully);
            }
            var lookupRawValues = _unitOfWork.Lookups.GetLookupRawValues(lookupId);
            // Room left under the 100000 cap. If the lookup already holds more than that, this is
            // negative and every new value is omitted.
            int maxNumberOfValuesToAdd = 100000 - lookupRawValues.Count;
            int numberOfAddedValues = 0;
            var valuesToOmit = new List<LookupValueFromDatabase>();
            for (int i = 0; i < allColumnValues.Count; i++)
            {
                cancellationToken.ThrowIfCancellationRequested();
                
                var valueFromDatabase = allColumnValues[i];
                
                // Value found among the lookup's raw values: record its id so it is linked, not
                // inserted again. Existing values never use up the cap.
                if (lookupRawValues.TryGetValue(valueFromDatabase.Value, out int valueId))
                {
                    valueFromDatabase.ValueId = valueId;
                    continue;
                }
                
                // The counter rises for every new value, including omitted ones. Example: 99990
                // existing values and 30 incoming, 5 of them known. The room is 10, the first 10
                // new values pass, and the other 15 go to valuesToOmit.
                if (++numberOfAddedValues <= maxNumberOfValuesToAdd)
                {
                    continue;
                }
                valuesToOmit.Add(valueFromDatabase);
            }
            
            // Omitted values are never handed to the repository, so their progress steps are added
            // here.
            ProgressWaitFormInvoker.StepProgressWaitForm(valuesToOmit.Count);
            return new LinkColumnWithValuesResultExtended(ActionResultEnum.ActionResult.OperationCompletedSuccessfully,
                await _unitOfWork.Lookups.LinkColumnAndAddValuesAsync(lookupId, columnId,
                    allColumnValues.Except(valuesToOmit).ToList(), cancellationToken, minorActionStep))
            {
                NumberOfOmittedValues = valuesToOmit.Count
            };
        }
        catch (Exception e)
        {
            if (e.IsOperationCanceled())
            {
                // Cancellation is recognised by IsOperationCanceled and reported without an
                // exception. Any other exception is attached to the result.
                return new LinkColumnWithValuesResultExtended(ActionResultEnum.ActionResult.Cancel);
            }
            return new LinkColumnWithValuesResultExtended(ActionResultEnum.ActionResult.OperationCompletedNotSuccessfully) { Exception = e };
        }
    }

    /// <summary>
    /// Creates a lookup, then links the column and inserts its values in one repository call. A
    /// non-positive column id fails before anything is created. The created id is returned even on
    /// failure or cancel, so the caller can tell a lookup was already made.
    /// </summary>
    public async Task<CreateLookupWithValuesResult> CreateLookupLinkColumnsAndAddValuesAsync(string lookupName, int databaseId, 
        int workflowStatusId, int columnId, List<LookupValueFromDatabase> columnValues, CancellationToken cancellationToken)
    {
        int? lookupId = null;
        
        try
        {
            if (columnId <= 0)
            {
                return new CreateLookupWithValuesResult(ActionResultEnum.ActionResult.OperationCompletedNotSuccessfully);
            }

            // The minor step is 5% of the value count, at least 1. Example: 1000 values give 50,
            // and the progress total is 1000*2 + 5*50 = 2250. 10 values give 0.5, truncated to 0
            // and raised to 1, for a total of 25.
            int minorActionStep = Math.Max((int)(0.05*(columnValues?.Count ?? 0)), 1);
            ProgressWaitFormInvoker.SwitchWaitFormToProgress((columnValues?.Count ?? 0) * 2 + 5 * minorActionStep, "Creating Lookup...");
            lookupId = await _unitOfWork.Lookups.CreateLookupAsync(lookupName, null, databaseId, workflowStatusId, cancellationToken);
            // A null id means creation produced no lookup, so nothing is linked.
            if (lookupId is null)
            {
                return new CreateLookupWithValuesResult(ActionResultEnum.ActionResult.OperationCompletedNotSuccessfully);
            }

            ProgressWaitFormInvoker.StepProgressWaitForm(minorActionStep, "Inserting values into Lookup...");
            await _unitOfWork.Lookups.LinkColumnAndAddValuesAfterCreatingLookupAsync(lookupId.Value, columnId, columnValues.ToArray(), cancellationToken, minorActionStep);
            return new CreateLookupWithValuesResult(ActionResultEnum.ActionResult.OperationCompletedSuccessfully, lookupId, true);
        }
        catch (Exception e)
        {
            if (e.IsOperationCanceled())
            {
                return new CreateLookupWithValuesResult(ActionResultEnum.ActionResult.Cancel, lookupId, false);
            }
            return new CreateLookupWithValuesResult(ActionResultEnum.ActionResult.OperationCompletedNotSuccessfully, lookupId, false)
            {
                Exception = e
            };
        }
        finally
        {
            // Runs on every exit, including the early column id return, which happens before the
            // wait form was switched to progress.
            ProgressWaitFormInvoker.CloseProgressWaitForm();
        }
    }
    
    /// <summary>
    /// Creates a lookup and links one column without adding values. Returns null, not a result,
    /// when creation yields no id. A cancellation is swallowed and ends in a plain result holding
    /// whatever id was obtained. Other exceptions are carried in the result with that id.
    /// </summary>
    public async Task<BaseResult<int?>> CreateLookupAndLinkColumnsAsync(string lookupName, int databaseId, int workflowStatusId, int columnId, CancellationToken cancellationToken)
    {
        int? lookupId = null;

        try
        {
            lookupId = await _unitOfWork.Lookups.CreateLookupAsync(lookupName, null, databaseId, workflowStatusId, cancellationToken);
            if (!lookupId.HasValue)
            {
                return null;
            }

            _unitOfWork.Lookups.LinkColumnsToLookup(lookupId.Value, columnId.Yield());
        }
        catch (Exception ex)
        {
            if (!ex.IsOperationCanceled())
            {
                return new BaseResult<int?>(lookupId, ex);
            }
        }
        return new BaseResult<int?>(lookupId);
    }

    /// <summary>
    /// Creates a lookup from designer rows. Rows are converted before the lookup exists, so a
    /// conversion failure creates nothing. Values go in through InsertValuesWithCustomFieldsAsync,
    /// and generated ids are copied back before custom field values are saved. A null id or a
    /// cancellation returns a result without an exception, and the wait form is closed in finally.
    /// </summary>
    public async Task<CreateLookupWithValuesResult> CreateLookupFromDesignerAsync(string name, string title, int databaseId, int workflowStatusId,
        LookupValueRow[] valuesForInserting, CancellationTokenSource cancellationTokenSource, int minorActionStep)
    {
        int? lookupId = null;

        try
        {
            var insertedValues = valuesForInserting.Select(x => ConvertLookupValueRowToCommandType(x)).ToArray();
            lookupId = await _unitOfWork.Lookups.CreateLookupAsync(name, title, databaseId, workflowStatusId,
                cancellationTokenSource.Token);
            if (!lookupId.HasValue)
            {
                return new CreateLookupWithValuesResult(lookupId, false);
            }

            ProgressWaitFormInvoker.StepProgressWaitForm(minorActionStep, "Adding values to Lookup...");
            await _unitOfWork.Lookups.InsertValuesWithCustomFieldsAsync(lookupId.Value, insertedValues,
                cancellationTokenSource.Token, false);

            ProgressWaitFormInvoker.ChangeWaitFormLabel("Updating values ids...");
            // Must come before SaveValuesForDefinition: this step gives each row's custom fields
            // the new object id and type. Without it, the custom field values would be saved
            // against ids the rows had before insertion.
            FillIdOfLookupValuesAfterInserting(valuesForInserting, insertedValues);
            CustomFieldContainer.SaveValuesForDefinition(
                valuesForInserting.Select(x => x.CustomFields),
                deleteCustomFieldObjectsValuesDelegate: _unitOfWork.CustomField.DeleteCustomFieldObjectsValuesByIds,
                insertCustomFieldValuesDelegate: _unitOfWork.CustomField.InsertCustomFieldValues);
            CustomFieldContainer.UpdateDefinitionValues(
                valuesForInserting.SelectMany(x => x.CustomFields.CustomFieldsData));
            
            // One more minor step marks that the custom field work is done.
            ProgressWaitFormInvoker.StepProgressWaitForm(minorActionStep);
            return new CreateLookupWithValuesResult(lookupId, true);
        }
        catch (Exception ex)
        {
            if (!ex.IsOperationCanceled())
            {
                return new CreateLookupWithValuesResult(lookupId, false)
                {
                    Exception = ex
                };
            }
            else
            {
                return new CreateLookupWithValuesResult(lookupId, false);
            }
        }
        finally
        {
            ProgressWaitFormInvoker.CloseProgressWaitForm();
        }
    }

    /// <summary>
    /// Applies the designer's inserts, updates and deletes in one repository call, then copies new
    /// ids onto the inserted rows. Custom field values of both inserted and updated rows are saved
    /// after that. Unlike creation, this method does not touch the wait form. A cancellation
    /// returns false without an exception.
    /// </summary>
    public async Task<BaseResult<bool>> UpdateLookupFromDesignerAsync(int lookupId, string name, string title, 
        LookupValueRow[] valuesForInserting, LookupValueRow[] valuesForUpdate, int[] valuesForDeleting,
        CancellationToken cancellationToken, int minorActionStep)
    {
        try
        {
            var insertedValues = valuesForInserting.Select(x => ConvertLookupValueRowToCommandType(x)).ToArray();
            var valuesToUpdate = valuesForUpdate.Select(x => ConvertLookupValueRowToCommandType(x)).ToArray();

            await _unitOfWork.Lookups.UpdateLookupFromDesignerAsync(lookupId, name, title, insertedValues, 
                valuesToUpdate, valuesForDeleting, cancellationToken, minorActionStep);

            FillIdOfLookupValuesAfterInserting(valuesForInserting, insertedValues);
            CustomFieldContainer.SaveValuesForDefinition(
                valuesForInserting.Concat(valuesForUpdate).Select(x => x.CustomFields),
                deleteCustomFieldObjectsValuesDelegate: _unitOfWork.CustomField.DeleteCustomFieldObjectsValuesByIds,
                insertCustomFieldValuesDelegate: _unitOfWork.CustomField.InsertCustomFieldValues);
            CustomFieldContainer.UpdateDefinitionValues(
                valuesForInserting.Concat(valuesForUpdate).SelectMany(x => x.CustomFields.CustomFieldsData));
            
            return new BaseResult<bool>(true);
        }
        catch (Exception ex)
        {
            if (!ex.IsOperationCanceled())
            {
                return new BaseResult<bool>(false, ex);
            }
            else
            {
                return new BaseResult<bool>(false);
            }
        }
    }

    /// <summary>
    /// Builds the command value from the row and copies the row's custom fields onto it.
    /// </summary>
    private LookupValue ConvertLookupValueRowToCommandType(LookupValueRow row)
    {
        var value = new LookupValue(row);
        CommonDBSupport.SetCustomFields(value, row);
        return value;
    }

    /// <summary>
    /// Matches inserted values to rows by value text, ignoring case. For example, an inserted "Red"
    /// with id 12 gives a row "red" the id 12. ToDictionary throws if two inserted values differ
    /// only in case. A row with no match keeps its current Id. Its custom fields still receive that
    /// Id and the row's object type.
    /// </summary>
    private static void FillIdOfLookupValuesAfterInserting(LookupValueRow[] valuesForInserting, LookupValue[] insertedValues)
    {
        var insertedValuesWithIds = insertedValues.ToDictionary(x => x.Value, x => x.Id, StringComparer.OrdinalIgnoreCase);
        foreach (var valueForInserting in valuesForInserting)
        {
            if(insertedValuesWithIds.TryGetValue(valueForInserting.Value, out int valueId))
            {
                valueForInserting.Id = valueId;
            }

            valueForInserting.CustomFields?.SetObjectId(valueForInserting.Id);
            valueForInserting.CustomFields?.SetObjectType(valueForInserting.ObjectType);
        }
    }

    /// <summary>
    /// Moves lookups to another database. Failures go to the given handler and return false instead
    /// of throwing.
    /// </summary>
    public bool UpdateLookupsDatabase(IEnumerable<int> lookupsIDs, int targetDatabaseId, IExceptionHandler exceptionHandler)
    {
        try
        {
            _unitOfWork.Lookups.UpdateLookupsDatabase(lookupsIDs, targetDatabaseId);
            return true;
        }
        catch (Exception ex)
        {
            exceptionHandler.Handle(ex, "Error while moving lookup to the database:");
            return false;
        }
    }

    /// <summary>
    /// Errors are shown against the owner form, and false is returned.
    /// </summary>
    public bool DeleteLookups(IEnumerable<int> ids, Form owner)
    {
        try
        {
            _unitOfWork.Lookups.DeleteLookups(ids);
            return true;
        }
        catch (Exception ex)
        {
            GeneralExceptionHandling.Handle(ex, "Error while deleting Lookup:", owner);
            return false;
        }
    }

    /// <summary>
    /// A null or empty input is success with no database work. Any exception, a cancellation
    /// included, returns false with that exception.
    /// </summary>
    public async Task<BaseResult<bool>> UpdateLookupValuesAsync(IEnumerable<LookupValueRow> lookupValuesRows, CancellationToken cancellationToken)
    {
        if (lookupValuesRows is null || !lookupValuesRows.Any())
        {
            return new BaseResult<bool>(true);
        }
        
        try
        {
            var valuesToUpdate = lookupValuesRows.Select(x => ConvertLookupValueRowToCommandType(x)).ToArray();
            await _unitOfWork.Lookups.UpdateLookupValuesAsync(valuesToUpdate, cancellationToken);

            // Update custom fields
            CustomFieldContainer.SaveValuesForDefinition(lookupValuesRows.Select(x => x.CustomFields),
                deleteCustomFieldObjectsValuesDelegate: _unitOfWork.CustomField.DeleteCustomFieldObjectsValuesByIds,
                insertCustomFieldValuesDelegate: _unitOfWork.CustomField.InsertCustomFieldValues);
        }
        catch (Exception ex)
        {
            return new BaseResult<bool>(false, ex);
        }

        return new BaseResult<bool>(true);
    }
    
    /// <summary>
    /// Saves the title, workflow status and custom fields, then makes the current user follow the
    /// lookup and notifies its followers. The notification call is not awaited, so true is returned
    /// without waiting for the send.
    /// </summary>
    public bool UpdateLookup(LookupObjectWithoutDescription row, Form owner)
    {
        try
        {
            var commandLookup = ConvertLookupObjectWithoutDescriptionToCommandType(row);
            _unitOfWork.Lookups.UpdateLookupWithCustomFields(commandLookup);
            new FollowingService(StaticData.UnitOfWork).StartFollowingObject(SharedObjectTypeEnum.ObjectType.Lookup, row.Id);
            new NotificationsSenderService(StaticData.ConcurrentUnitOfWorkFactory).SendObjectEditedNotificationToFollowersAsync(row.Id, SharedObjectTypeEnum.ObjectType.Lookup);
            return true;
        }
        catch (Exception ex)
        {
            GeneralExceptionHandling.Handle(ex, "Error while updating Lookup:", owner);
            return false;
        }
    }
    
    /// <summary>
    /// Saves a full lookup row, including custom fields and linked domains and areas. Errors are
    /// shown against the owner form, and false is returned.
    /// </summary>
    public bool UpdateLookup(LookupRow row, Form owner)
    {
        try
        {
            Lookup lookup = row.ToDatabaseObject();
            _unitOfWork.Lookups.UpdateLookupWithCustomFieldsAndLinkedDomainAndAreas(lookup);
        }
        catch (Exception ex)
        {
            GeneralExceptionHandling.Handle(ex, "Error while updating the lookup:", owner);
            return false;
        }
        return true;
    }

    /// <summary>
    /// The source object carries no description, so both description fields are set to null in the
    /// command object.
    /// </summary>
    private Lookup ConvertLookupObjectWithoutDescriptionToCommandType(LookupObjectWithoutDescription row)
    {
        Lookup lookup = new Lookup
        {
            Id = row.Id,
            Title = row.Title,
            Description = null,
            DescriptionPlain = null,
            WorkflowStatusId = row.WorkflowStatusId
        };
        CommonDBSupport.SetCustomFields(lookup, row);
        return lookup;
    }

    /// <summary>
    /// The result is always marked with object type "lookup", and its database fields are read from
    /// the lookup's Database navigation.
    /// </summary>
    private ObjectForMenuObject ConvertToObjectForMenuObject(LookupEntity lookup)
    {
        var objectForMenu = new ObjectForMenuObject
        {
            Id = lookup.LookupId,
            DatabaseId = lookup.DatabaseId,
            DatabaseClass = lookup.Database.Class,
            DatabaseType = lookup.Database.Type,
            DatabaseTitle = lookup.Database.Title,
            DatabaseDBMSVersion = lookup.Database.DbmsVersion,
            DatabaseMultipleSchemas = lookup.Database.MultipleSchemas,
            DatabaseShowSchema = lookup.Database.ShowSchema,
            DatabaseShowSchemaOverride = lookup.Database.ShowSchemaOverride,
            BaseName = lookup.Name,
            Title = lookup.Title,
            DescriptionPlain = lookup.DescriptionPlain,
            ObjectType = "lookup",
            WorkflowStatusId = lookup.WorkflowStatusId,
        };
        return objectForMenu;
    }
}
