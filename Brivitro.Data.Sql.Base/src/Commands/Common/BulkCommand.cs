/*
 * Runs SQL Server bulk inserts, updates and deletes over arrays of objects inside a transaction
 * the caller supplies. Callers build a command fluently by adding columns, each with a delegate
 * that reads a value from an object. The shared base turns those columns into a DataTable schema
 * and fills one row per object. Insert copies the rows straight into the target table with
 * SqlBulkCopy. Update and delete first copy into a #temp table cloned from the target, then run
 * one joined UPDATE or DELETE and drop the temp table. The custom-field variants add string
 * columns field1 to field100 and fill them from the object's custom fields.
 */
using System.Diagnostics.CodeAnalysis;
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Helpers;
using Brivitro.Helpers.Consts;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Common.Interfaces;
using Microsoft.Data.SqlClient;
using System.Data;
using System.Data.Common;
using System.Text;

namespace Brivitro.Data.Sql.Base.Commands.Common;

/// <summary>
/// P is the concrete subclass, so the fluent methods can return `this as P` with the caller's own
/// type. The order of the columns list is the order used in the DataTable and in the generated SQL.
/// </summary>
public abstract class BulkCommand<P, T, U, ConnectionType>
    where P : BulkCommand<P, T, U, ConnectionType>
    where U : ColumnForBulkCommand<T>, new()
    where ConnectionType : DbConnection, new()
{
    /// <summary>
    /// SqlBulkCopy sends rows in batches of this size, so 2500 rows go as batches of 1000, 1000 and
    /// 500.
    /// </summary>
    public const int BATCH_SIZE = 1000;
    /// <summary>
    /// Serves both as NotifyAfter and as the amount each callback steps the progress form, so each
    /// step matches the rows copied. With 25 rows, callbacks fire at 10 and 20 and the last 5 rows
    /// are not reported.
    /// </summary>
    public const int PROGRESS_STEPS = 10;
    /// <summary>
    /// Filled by the Add methods and read only when a run method executes, so every column must be
    /// added before running.
    /// </summary>
    protected readonly List<U> columns = new();

    protected readonly string tableName;
    protected readonly CommandsBase<ConnectionType> commandsBase;
    protected readonly IProgressInvoker progressInvoker;
    /// <summary>
    /// False by default, and in that case no SqlRowsCopied handler is attached.
    /// </summary>
    protected bool stepProgress;
    /// <summary>
    /// Passed to every SqlBulkCopy this command creates. Insert adds TableLock at run time without
    /// storing it here.
    /// </summary>
    protected SqlBulkCopyOptions bulkCopyOptions;

    /// <summary>
    /// The default options make the copy fire the destination's triggers and check its constraints,
    /// which SqlBulkCopy skips otherwise.
    /// </summary>
    public BulkCommand(string tableName, CommandsBase<ConnectionType> commandsBase, IProgressInvoker progressInvoker, 
        SqlBulkCopyOptions bulkCopyOptions = SqlBulkCopyOptions.FireTriggers 
                                             | SqlBulkCopyOptions.CheckConstraints)
    {
        this.tableName = tableName;
        this.commandsBase = commandsBase;
        this.progressInvoker = progressInvoker;
        this.bulkCopyOptions = bulkCopyOptions;
    }

    /// <summary>
    /// Every run method calls this first. The type test is exact, so a connection of any other
    /// type, including a subclass of SqlConnection, is rejected.
    /// </summary>
    protected void CheckBeforeOperation(DbTransaction internalTransaction)
    {
        if (internalTransaction == null)
            throw new ArgumentNullException(nameof(internalTransaction));

        if (internalTransaction.Connection.GetType() != typeof(SqlConnection))
            throw new NotSupportedException("Provided connection is not supported. Only SqlConnection is supported.");
    }

    /// <summary>
    /// A duplicate column name is accepted here but makes DataTable.Columns.Add throw once a run
    /// method builds the table.
    /// </summary>
    public P AddField(string columnName, Type columnType, Func<T, object> fillDataAction)
    {
        var column = CreateField(columnName, columnType, fillDataAction);
        columns.Add(column);
        return this as P;
    }

    public P StepProgress(bool stepProgress)
    {
        this.stepProgress = stepProgress;
        return this as P;
    }

    /// <summary>
    /// The new options are ORed with the current ones, so options already set cannot be removed
    /// through this method.
    /// </summary>
    public P AddSqlBulkCopyOptions(SqlBulkCopyOptions bulkCopyOptions)
    {
        this.bulkCopyOptions |= bulkCopyOptions;
        return this as P;
    }

    /// <summary>
    /// Hook for subclasses: BulkUpdateCommand overrides it so that every column added this way is
    /// marked for update.
    /// </summary>
    protected virtual U CreateField(string columnName, Type columnType, Func<T, object> fillDataAction)
    {
        var column = new U();
        column.Name = columnName;
        column.Type = columnType;
        column.FillData = fillDataAction;
        return column;
    }

    protected virtual void SetColumnsInDataTable(DataTable dataTable)
    {
        foreach (var field in columns)
        {
            // DataColumn does not accept Nullable<T>, so int? becomes an int column, and null
            // values are stored as DBNull.
            var type = Nullable.GetUnderlyingType(field.Type) ?? field.Type;
            dataTable.Columns.Add(field.Name, type);
        }
    }

    /// <summary>
    /// Columns with no FillData delegate are skipped, which matters for delete Equal columns that
    /// have no DataTable column, since writing to them would throw.
    /// </summary>
    protected virtual void FillDataRow(T updatedObject, DataRow row)
    {
        foreach (var column in columns)
        {
            if (column.FillData != null)
            {
                if (updatedObject is BaseWithCustomFieldsForSynchronization objectWithCustomFields)
                {
                    // On a dictionary, FirstOrDefault returns a default pair with null Key and
                    // Value when nothing matches, which is why both are checked below.
                    var customField = objectWithCustomFields.CustomFields.FirstOrDefault(
                        customField => customField.Value.CustomField.IsOverridingNormalField.GetValueOrDefault() && 
                                       customField.Value.CustomField.Code == column.Name);

                    if (customField.Value != null && customField.Key!=null)
                    {
                        // The value goes through SqlBulkCopy rather than SQL text, so it is
                        // stored as is.
                        row[column.Name] = CustomFieldsConsts.GetTrimmedData(column.Name, customField.Value.Value);
                        // Skips the delegate, so an overriding custom field wins over the normal
                        // value.
                        continue;
                    }
                }
                    
                // DataTable marks missing values with DBNull.Value, so a null from the delegate is
                // converted before it is stored.
                row[column.Name] = column.FillData(updatedObject) ?? DBNull.Value;
            }
        }
    }
}

/// <summary>
/// Deletes by at most one In column, whose per-object values are copied to a temp table and joined,
/// plus any number of Equal columns with fixed values that are ANDed into the WHERE.
/// </summary>
public class BulkDeleteCommand<T, ConnectionType> : BulkCommand<BulkDeleteCommand<T, ConnectionType>, T, ColumnForBulkDeleteCommand<T>, ConnectionType>
    where ConnectionType : DbConnection, new()
{
    /// <summary>
    /// Recomputed on every access by scanning columns; it is null when no In column was added.
    /// </summary>
    private ColumnForBulkDeleteCommand<T> ColumnForInClause => columns.FirstOrDefault(x => x.WhereClauseType == WhereClauseType.In);

    public BulkDeleteCommand(string tableName, CommandsBase<ConnectionType> commandsBase, IProgressInvoker progressInvoker)
        : base(tableName, commandsBase, progressInvoker, SqlBulkCopyOptions.FireTriggers | SqlBulkCopyOptions.CheckConstraints)
    {
        // SELECT INTO copies an identity property to the temp table, so KeepIdentity keeps the
        // copied keys at their own values instead of generated ones.
        bulkCopyOptions |= SqlBulkCopyOptions.KeepIdentity;
    }

    /// <summary>
    /// Throws on a second call, since the DELETE joins on a single temp column.
    /// </summary>
    public BulkDeleteCommand<T, ConnectionType> AddInField(string columnName, Type columnType, Func<T, object> fillDataAction)
    {
        if (columns.Any(x => x.WhereClauseType == WhereClauseType.In))
            throw new ArgumentException("Table can have only one in where clause");

        var column = CreateField(columnName, columnType, fillDataAction);
        column.WhereClauseType = WhereClauseType.In;
        columns.Add(column);
        return this;
    }

    //this and is implemented as others. We don't have Or/None
    public BulkDeleteCommand<T, ConnectionType> AddEqualField(string columnName, Type columnType, object value)
    {
        var column = CreateField(columnName, columnType, null);
        column.WhereClauseType = WhereClauseType.Equal;
        column.Value = value;
        columns.Add(column);
        return this;
    }

    /// <summary>
    /// Only the In column is copied to the server; Equal columns exist only in the WHERE clause.
    /// </summary>
    protected override void SetColumnsInDataTable(DataTable dataTable)
    {
        if (ColumnForInClause is not null)
            dataTable.Columns.Add(ColumnForInClause.Name, Nullable.GetUnderlyingType(ColumnForInClause.Type) ?? ColumnForInClause.Type);
    }

    /// <summary>
    /// Flow: build rows for the In column, create an empty temp table, copy the rows into it, run
    /// the joined DELETE, then drop the temp table. Cancellation is checked before each object is
    /// converted.
    /// </summary>
    public async Task BulkDeleteObjectsAsync(T[] objects, CancellationToken cancellationToken, DbTransaction internalTransaction)
    {
        CheckBeforeOperation(internalTransaction);

        cancellationToken.ThrowIfCancellationRequested();

        // The # prefix makes this a local temp table seen only by this session. The name is the
        // same on every run, so the table has to be dropped before the next run on the same
        // connection.
        var tempTableName = $"#temp_{tableName}";

        if (ColumnForInClause is not null)
        {
            var dataTable = new DataTable(tableName);
            SetColumnsInDataTable(dataTable);

            for (var i = 0; i < objects.Length; i++)
            {
                cancellationToken.ThrowIfCancellationRequested();
                
                var updatedObject = objects[i];
                var row = dataTable.NewRow();
                FillDataRow(updatedObject, row);
                dataTable.Rows.Add(row);
            }

            cancellationToken.ThrowIfCancellationRequested();
            // WHERE 1=0 copies no rows, which yields an empty table whose single column has the
            // target column's type.
            await commandsBase.CreateCommand($"SELECT [{ColumnForInClause.Name}] " +
                                $"INTO {tempTableName} " +
                                $"FROM {tableName} " +
                                $"WHERE 1=0", internalTransaction).ExecuteNonQueryManagedAsync(cancellationToken);

            // The copy uses the caller's connection and transaction, so the temp rows are visible
            // to the DELETE that follows.
            var bulkCopy = new SqlBulkCopy(internalTransaction.Connection as SqlConnection, bulkCopyOptions, internalTransaction as SqlTransaction)
            {
                BulkCopyTimeout = commandsBase.ConfigurationData.CommandsTimeout,
                BatchSize = BATCH_SIZE,
                DestinationTableName = tempTableName,
                NotifyAfter = PROGRESS_STEPS,
            };

            if (stepProgress)
            {
                bulkCopy.SqlRowsCopied += (s, e) =>
                {
                    progressInvoker?.StepProgressWaitForm(PROGRESS_STEPS);
                };
            }

            // Mapping by name means the DataTable column order does not need to match the
            // destination.
            foreach (var field in dataTable.Columns)
                bulkCopy.ColumnMappings.Add(((DataColumn)field).ColumnName, ((DataColumn)field).ColumnName);

            await bulkCopy.WriteToServerAsync(dataTable, cancellationToken);
        }

        // Without an In column no temp table is created, so the DROP below is skipped.
        await InitDeleteCommand(tempTableName, internalTransaction).ExecuteNonQueryManagedAsync(cancellationToken);

        // The temp table exists only when an In column was used, so it is dropped only then.
        if (ColumnForInClause is not null)
            await commandsBase.CreateCommand($"DROP TABLE {tempTableName};", internalTransaction).ExecuteNonQueryManagedAsync(cancellationToken);
    }

    /// <summary>
    /// Same steps as BulkDeleteObjectsAsync, run synchronously and without cancellation checks.
    /// </summary>
    public void BulkDeleteObjects(T[] objects, DbTransaction internalTransaction)
    {
        CheckBeforeOperation(internalTransaction);

        var tempTableName = $"#temp_{tableName}";

        if (ColumnForInClause is not null)
        {
            var dataTable = new DataTable(tableName);
            SetColumnsInDataTable(dataTable);

            for (var i = 0; i < objects.Length; i++)
            {
                var updatedObject = objects[i];
                var row = dataTable.NewRow();
                FillDataRow(updatedObject, row);
                dataTable.Rows.Add(row);
            }

            commandsBase.CreateCommand($"SELECT [{ColumnForInClause.Name}] " +
                                       $"INTO {tempTableName} " +
                                       $"FROM {tableName} " +
                                       $"WHERE 1=0", internalTransaction).ExecuteNonQueryManaged();

            var bulkCopy = new SqlBulkCopy(internalTransaction.Connection as SqlConnection, bulkCopyOptions,
                internalTransaction as SqlTransaction)
            {
                BulkCopyTimeout = commandsBase.ConfigurationData.CommandsTimeout,
                BatchSize = BATCH_SIZE,
                DestinationTableName = tempTableName,
                NotifyAfter = PROGRESS_STEPS,
            };

            if (stepProgress)
            {
                bulkCopy.SqlRowsCopied += (s, e) =>
                {
                    progressInvoker?.StepProgressWaitForm(PROGRESS_STEPS);
                };
            }

            foreach (var field in dataTable.Columns)
                bulkCopy.ColumnMappings.Add(((DataColumn)field).ColumnName, ((DataColumn)field).ColumnName);

            bulkCopy.WriteToServer(dataTable);
        }

        InitDeleteCommand(tempTableName, internalTransaction).ExecuteNonQueryManaged();

        if (ColumnForInClause is not null)
            commandsBase.CreateCommand($"DROP TABLE {tempTableName};", internalTransaction).ExecuteNonQueryManaged();
    }
        
    private DbCommand InitDeleteCommand(string tempTableName, DbTransaction internalTransaction)
    {
        // The command is created without text so that AddClauses can add parameters to it first;
        // the text is set once the builder is complete.
        DbCommand deleteCommand = commandsBase.CreateCommand(null, internalTransaction);

        var deleteCommandBuilder = new StringBuilder();
        deleteCommandBuilder.AppendLine($"DELETE T FROM [{tableName}] T");
        if (ColumnForInClause is not null)
        {
            deleteCommandBuilder.AppendLine($"INNER JOIN {tempTableName} TMP");
            deleteCommandBuilder.AppendLine($"ON TMP.[{ColumnForInClause.Name}] = T.[{ColumnForInClause.Name}]");
        }
        AddClauses(deleteCommand, deleteCommandBuilder);

        deleteCommand.CommandText = deleteCommandBuilder.ToString();
        return deleteCommand;
    }

    /// <summary>
    /// Any clause type other than Equal throws here, which happens after the temp table has already
    /// been filled.
    /// </summary>
    private void AddClauses(DbCommand deleteCommand, StringBuilder deleteCommandBuilder)
    {
        var clausedFields = columns.Where(x => x.WhereClauseType != WhereClauseType.In).ToArray();
        if (!clausedFields.Any())
            return;

        deleteCommandBuilder.AppendLine("WHERE");
        for (var i = 0; i < clausedFields.Length; i++)
        {
            var clausedField = clausedFields[i];

            string whereClause = string.Empty;
            if (clausedField.WhereClauseType == WhereClauseType.Equal)
            {
                whereClause = $"T.[{clausedField.Name}] = @{clausedField.Name} AND";

                deleteCommand.AddParameter(clausedField.Name, clausedField.Value);
            }
            else
                throw new ArgumentException($"Unknown where clause type: {clausedField.WhereClauseType}");

            // Only the last condition loses its trailing AND. With Status and Kind, the lines are
            // "T.[Status] = @Status AND" followed by "T.[Kind] = @Kind".
            if (i == clausedFields.Length - 1)
                whereClause = whereClause?.TrimEnd("AND")?.Trim();

            deleteCommandBuilder.AppendLine(whereClause);
        }
    }
}

/// <summary>
/// Copies rows straight into the target table with no temp table or SQL statement.
/// </summary>
public class BulkInsertCommand<T, ConnectionType> : BulkCommand<BulkInsertCommand<T, ConnectionType>, T, ColumnForBulkCommand<T>, ConnectionType>
    where ConnectionType : DbConnection, new()
{
    public BulkInsertCommand(string tableName, CommandsBase<ConnectionType> commandsBase, IProgressInvoker progressInvoker) 
        : base(tableName, commandsBase, progressInvoker) { }

    public void BulkInsertObjects(T[] objects, DbTransaction internalTransaction)
    {
        CheckBeforeOperation(internalTransaction);

        var dataTable = new DataTable(tableName);
        SetColumnsInDataTable(dataTable);

        for (var i = 0; i < objects.Length; i++)
        {
            var updatedObject = objects[i];
            var row = dataTable.NewRow();
            FillDataRow(updatedObject, row);
            dataTable.Rows.Add(row);
        }

        // TableLock is added only for inserts and holds a bulk update lock on the target for the
        // whole copy.
        var bulkCopy = new SqlBulkCopy(internalTransaction.Connection as SqlConnection, bulkCopyOptions | SqlBulkCopyOptions.TableLock, internalTransaction as SqlTransaction)
        {
            BulkCopyTimeout = commandsBase.ConfigurationData.CommandsTimeout,
            BatchSize = BATCH_SIZE,
            DestinationTableName = tableName,
            NotifyAfter = PROGRESS_STEPS
        };

        if (stepProgress)
        {
            bulkCopy.SqlRowsCopied += (s, e) =>
            {
                progressInvoker?.StepProgressWaitForm(PROGRESS_STEPS);
            };
        }

        foreach (var field in dataTable.Columns)
            bulkCopy.ColumnMappings.Add(((DataColumn)field).ColumnName, ((DataColumn)field).ColumnName);

        bulkCopy.WriteToServer(dataTable);
    }

    /// <summary>
    /// Same as BulkInsertObjects, but it checks cancellation before each object and passes the
    /// token to the copy.
    /// </summary>
    public async Task BulkInsertObjectsAsync(T[] objects, CancellationToken cancellationToken, DbTransaction internalTransaction)
    {
        CheckBeforeOperation(internalTransaction);

        cancellationToken.ThrowIfCancellationRequested();

        var dataTable = new DataTable(tableName);
        SetColumnsInDataTable(dataTable);

        for (var i = 0; i < objects.Length; i++)
        {
            cancellationToken.ThrowIfCancellationRequested();
            
            var updatedObject = objects[i];
            var row = dataTable.NewRow();
            FillDataRow(updatedObject, row);
            dataTable.Rows.Add(row);
        }

        cancellationToken.ThrowIfCancellationRequested();

        var bulkCopy = new SqlBulkCopy(internalTransaction.Connection as SqlConnection, bulkCopyOptions | SqlBulkCopyOptions.TableLock, internalTransaction as SqlTransaction)
        {
            BulkCopyTimeout = commandsBase.ConfigurationData.CommandsTimeout,
            BatchSize = BATCH_SIZE,
            DestinationTableName = tableName,
            NotifyAfter = PROGRESS_STEPS
        };

        if (stepProgress)
        {
            bulkCopy.SqlRowsCopied += (s, e) =>
            {
                progressInvoker?.StepProgressWaitForm(PROGRESS_STEPS);
            };
        }

        foreach (var field in dataTable.Columns)
            bulkCopy.ColumnMappings.Add(((DataColumn)field).ColumnName, ((DataColumn)field).ColumnName);

        await bulkCopy.WriteToServerAsync(dataTable, cancellationToken);
    }
}

/// <summary>
/// Copied <see cref="BulkInsertCommand{T, ConnectionType}"/> for new object until new object can handle custom fields.
/// </summary>
/// <typeparam name="T"> Type of object with custom fields </typeparam>
public class BulkInsertWithCFCommand<T, ConnectionType> : BulkInsertCommand<T, ConnectionType>
    where T : ICustomFieldsDataAccess, new()
    where ConnectionType : DbConnection, new() 
{
    /// <summary>
    /// Rows get the base columns plus field1 to field100, so the destination must have columns with
    /// those names for the name mappings to resolve.
    /// </summary>
    public BulkInsertWithCFCommand(string tableName, CommandsBase<ConnectionType> commandsBase, IProgressInvoker progressInvoker)
         : base(tableName, commandsBase, progressInvoker) { }

    protected override void SetColumnsInDataTable(DataTable dataTable)
    {
        base.SetColumnsInDataTable(dataTable);

        // Every row carries all 100 columns; those that no custom field fills stay DBNull and are
        // inserted as NULL.
        for (int i = 1; i <= 100; i++)
            dataTable.Columns.Add($"field{i}", typeof(string));
    }

    protected override void FillDataRow(T updatedObject, DataRow row)
    {
        base.FillDataRow(updatedObject, row);

        foreach(var customField in updatedObject.CustomFields)
        {
            // Overriding custom fields are skipped here; the base writes them into the normal
            // column only when the object is a BaseWithCustomFieldsForSynchronization.
            if (customField.Value?.CustomField?.IsOverridingNormalField != true)
            {
                // The FieldName is used when present, otherwise the lowercased key, so a key
                // "Field7" without a definition goes to "field7". A name that is not a DataTable
                // column makes the DataRow indexer throw.
                string fieldname = customField.Value?.CustomField?.FieldName ?? customField.Key.ToLower();
                row[fieldname] = customField.Value?.Value;
            }
        }
    }
}

/// <summary>
/// Updates rows matched on one primary-key column. Columns added through AddField are SET from a
/// temp copy, while key and NotNull columns are copied but never SET.
/// </summary>
public class BulkUpdateCommand<T, ConnectionType> : BulkCommand<BulkUpdateCommand<T, ConnectionType>, T, ColumnForBulkUpdateCommand<T>, ConnectionType>
    where ConnectionType : DbConnection, new()
{
    /// <summary>
    /// Null until AddPrimaryKey is called, and the UPDATE text reads its Name, so a key must be
    /// added before running.
    /// </summary>
    private ColumnForBulkUpdateCommand<T> PrimaryKeyColumn => columns.FirstOrDefault(x => x.IsPrimaryKey);

    public BulkUpdateCommand(string tableName, CommandsBase<ConnectionType> commandsBase, IProgressInvoker progressInvoker)
        : base(tableName, commandsBase, progressInvoker, SqlBulkCopyOptions.FireTriggers | SqlBulkCopyOptions.CheckConstraints)
    {
        // SELECT * INTO clones any identity column, so KeepIdentity is needed for the copied keys
        // to keep the values the join matches on.
        bulkCopyOptions |= SqlBulkCopyOptions.KeepIdentity;
    }

    /// <summary>
    /// Every column added through AddField becomes a SET target in the UPDATE.
    /// </summary>
    protected override ColumnForBulkUpdateCommand<T> CreateField(string columnName, Type columnType, Func<T, object> fillDataAction)
    {
        var column = base.CreateField(columnName, columnType, fillDataAction);
        column.IsForUpdate = true;
        return column;
    }


    /// <summary>
    /// Built directly rather than through CreateField, so IsForUpdate stays false and the key is
    /// never in the SET list.
    /// </summary>
    public BulkUpdateCommand<T, ConnectionType> AddPrimaryKey(string columnName, Type columnType, Func<T, object> fillDataAction)
    {
        if (columns.Any(x => x.IsPrimaryKey))
            throw new ArgumentException("Table can have only one primary key");

        var column = new ColumnForBulkUpdateCommand<T>()
        {
            Name = columnName,
            Type = columnType,
            FillData = fillDataAction,
            IsPrimaryKey = true,
            IsForUpdate = false,
        };
        columns.Add(column);
        return this;
    }

    /// <summary>
    /// Fills a placeholder so the row can be copied into a cloned table that has NOT NULL columns;
    /// the placeholder is never updated into the target. DateTime gets DateTime.Now, others the
    /// type's default instance; string gets an empty string.
    /// </summary>
    public BulkUpdateCommand<T, ConnectionType> AddNotNullField(string columnName, Type columnType)
    {
        // Activator gives a value type's default, for example 0 for int or false for bool; a
        // reference type other than string needs a public parameterless constructor, or Activator
        // throws.
        var column = new ColumnForBulkUpdateCommand<T>
        {
            Name = columnName,
            Type = columnType,
            FillData = (_ => columnType == typeof(DateTime) ? DateTime.Now : columnType == typeof(string) ? string.Empty : Activator.CreateInstance(columnType)),
            IsPrimaryKey = false,
            IsForUpdate = false,
        };
        columns.Add(column);
        return this;
    }

    /// <summary>
    /// Flow: build rows, clone the target's full schema into an empty temp table, copy the rows
    /// into it, run a joined UPDATE, then drop the temp table.
    /// </summary>
    public async Task BulkUpdateObjectsAsync(T[] objects, CancellationToken cancellationToken, DbTransaction internalTransaction)
    {
        CheckBeforeOperation(internalTransaction);

        cancellationToken.ThrowIfCancellationRequested();

        var dataTable = new DataTable(tableName);
        SetColumnsInDataTable(dataTable);

        for (var i = 0; i < objects.Length; i++)
        {
            cancellationToken.ThrowIfCancellationRequested();
            
            var updatedObject = objects[i];
            var row = dataTable.NewRow();
            FillDataRow(updatedObject, row);
            dataTable.Rows.Add(row);
        }

        cancellationToken.ThrowIfCancellationRequested();

        var tempTableName = $"#temp_{tableName}";
        // The clone keeps every target column and its NOT NULL rules, while the copy supplies only
        // the DataTable's columns.
        await commandsBase.CreateCommand($"SELECT * INTO {tempTableName} FROM {tableName} WHERE 1=0", internalTransaction).ExecuteNonQueryAsync(cancellationToken);

        var bulkCopy = new SqlBulkCopy(internalTransaction.Connection as SqlConnection, bulkCopyOptions, internalTransaction as SqlTransaction)
        {
            BulkCopyTimeout = commandsBase.ConfigurationData.CommandsTimeout,
            BatchSize = BATCH_SIZE,
            DestinationTableName = tempTableName,
            NotifyAfter = PROGRESS_STEPS
        };

        if (stepProgress)
        {
            bulkCopy.SqlRowsCopied += (s, e) =>
            {
                progressInvoker?.StepProgressWaitForm(PROGRESS_STEPS);
            };
        }

        foreach (var field in dataTable.Columns)
            bulkCopy.ColumnMappings.Add(((DataColumn)field).ColumnName, ((DataColumn)field).ColumnName);

        await bulkCopy.WriteToServerAsync(dataTable, cancellationToken);

        var updateCommandBuilder = new StringBuilder();
        // For Items keyed on Id with Name and Price, this gives "UPDATE LV SET", "LV.[Name] =
        // TMP.[Name],", "LV.[Price] = TMP.[Price]", "FROM [Items] LV", "INNER JOIN #temp_Items
        // TMP", "ON TMP.[Id] = LV.[Id];". Objects whose key is absent from the target change
        // nothing. If two objects share a key, which value wins is not defined.
        updateCommandBuilder.AppendLine("UPDATE LV SET");
        AddUpdateFields(updateCommandBuilder);
        updateCommandBuilder.AppendLine($"FROM [{tableName}] LV");
        updateCommandBuilder.AppendLine($"INNER JOIN {tempTableName} TMP");
        updateCommandBuilder.AppendLine($"ON TMP.[{PrimaryKeyColumn.Name}] = LV.[{PrimaryKeyColumn.Name}];");

        await commandsBase.CreateCommand(updateCommandBuilder.ToString(), internalTransaction).ExecuteNonQueryManagedAsync(cancellationToken);

        await commandsBase.CreateCommand($"DROP TABLE {tempTableName};", internalTransaction).ExecuteNonQueryManagedAsync(cancellationToken);
    }

    /// <summary>
    /// Same steps as BulkUpdateObjectsAsync, run synchronously and without cancellation checks.
    /// </summary>
    public void BulkUpdateObjects(T[] objects, DbTransaction internalTransaction)
    {
        CheckBeforeOperation(internalTransaction);

        var dataTable = new DataTable(tableName);
        SetColumnsInDataTable(dataTable);

        for (var i = 0; i < objects.Length; i++)
        {
            var updatedObject = objects[i];
            var row = dataTable.NewRow();
            FillDataRow(updatedObject, row);
            dataTable.Rows.Add(row);
        }

        var tempTableName = $"#temp_{tableName}";
        commandsBase.CreateCommand($"SELECT * INTO {tempTableName} FROM {tableName} WHERE 1=0", internalTransaction).ExecuteNonQuery();

        var bulkCopy = new SqlBulkCopy(internalTransaction.Connection as SqlConnection, bulkCopyOptions, internalTransaction as SqlTransaction)
        {
            BulkCopyTimeout = commandsBase.ConfigurationData.CommandsTimeout,
            BatchSize = BATCH_SIZE,
            DestinationTableName = tempTableName,
            NotifyAfter = PROGRESS_STEPS
        };

        if (stepProgress)
        {
            bulkCopy.SqlRowsCopied += (s, e) =>
            {
                progressInvoker?.StepProgressWaitForm(PROGRESS_STEPS);
            };
        }

        foreach (var field in dataTable.Columns)
            bulkCopy.ColumnMappings.Add(((DataColumn)field).ColumnName, ((DataColumn)field).ColumnName);

        bulkCopy.WriteToServer(dataTable);

        var updateCommandBuilder = new StringBuilder();
        updateCommandBuilder.AppendLine("UPDATE LV SET");
        AddUpdateFields(updateCommandBuilder);
        updateCommandBuilder.AppendLine($"FROM [{tableName}] LV");
        updateCommandBuilder.AppendLine($"INNER JOIN {tempTableName} TMP");
        updateCommandBuilder.AppendLine($"ON TMP.[{PrimaryKeyColumn.Name}] = LV.[{PrimaryKeyColumn.Name}];");

        commandsBase.CreateCommand(updateCommandBuilder.ToString(), internalTransaction).ExecuteNonQueryManaged();

        commandsBase.CreateCommand($"DROP TABLE {tempTableName};", internalTransaction).ExecuteNonQueryManaged();
    }

    /// <summary>
    /// With no columns for update, nothing follows SET and the statement fails. Passing
    /// trimLastComma false keeps the final comma so that a subclass can append more assignments.
    /// </summary>
    protected virtual void AddUpdateFields(StringBuilder updateCommandBuilder, bool trimLastComma = true)
    {
        var columnsToUpdate = columns.Where(x => x.IsForUpdate).ToArray();
        for (var i = 0; i < columnsToUpdate.Length; i++)
        {
            var field = columnsToUpdate[i];
            var line = $"LV.[{field.Name}] = TMP.[{field.Name}],";
            // With Name and Price, only "LV.[Price] = TMP.[Price]," loses its comma.
            if (trimLastComma && i == columnsToUpdate.Length - 1)
                line = line.TrimEnd(',');

            updateCommandBuilder.AppendLine(line);
        }
    }

}

/// <summary>
/// Copied <see cref="BulkUpdateCommand{T, ConnectionType}"/> for new object until new object can handle custom fields.
/// </summary>
/// <typeparam name="T"> Type of object with custom fields </typeparam>
public class BulkUpdateWithCFCommand<T, ConnectionType> : BulkUpdateCommand<T, ConnectionType> 
    where T : BaseWithCustomFields, new() 
    where ConnectionType : DbConnection, new() 
{
    /// <summary>
    /// Rows also carry field1 to field100, which must exist in the target and so in its temp clone.
    /// </summary>
    public BulkUpdateWithCFCommand(string tableName,CommandsBase<ConnectionType> commandsBase,IProgressInvoker progressInvoker)
         : base(tableName, commandsBase, progressInvoker) { }

    protected override void SetColumnsInDataTable(DataTable dataTable)
    {
        base.SetColumnsInDataTable(dataTable);

        for (int i = 1; i <= 100; i++)
            dataTable.Columns.Add($"field{i}", typeof(string));
    }

    /// <summary>
    /// Unlike the insert variant, every custom field is written here, including the ones that
    /// override normal columns.
    /// </summary>
    protected override void FillDataRow(T updatedObject, DataRow row)
    {
        base.FillDataRow(updatedObject, row);

        foreach (var customField in updatedObject.CustomFields)
        {
            string fieldname = customField.Value?.CustomField?.FieldName ?? customField.Key.ToLower();

            // The DataTable has only field1 to field100 among the custom columns, so writing
            // field0 would make the indexer throw.
            if (fieldname != "field0")
                row[fieldname] = customField.Value?.Value;
        }
    }

    /// <summary>
    /// The base list keeps its final comma, and the 100 custom assignments follow, the last with
    /// its comma trimmed. Custom fields an object lacks stay DBNull in its row, so those target
    /// columns are set to NULL.
    /// </summary>
    protected override void AddUpdateFields(StringBuilder updateCommandBuilder, bool trimLastComma = true)
    {
        base.AddUpdateFields(updateCommandBuilder, false);

        for (int i = 1; i <= 100; i++)
        {
            string line = $"LV.[field{i}] = TMP.[field{i}],";
            if (i == 100)
                line = line.TrimEnd(',');
            
            updateCommandBuilder.AppendLine(line);
        }
    }

}
