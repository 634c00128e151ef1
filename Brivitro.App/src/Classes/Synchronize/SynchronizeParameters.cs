/*
 * Gathers what one synchronization run needs and exposes it to import code as
 * ISynchronizeParameters. Most database values are read through the current DatabaseRow, while
 * flags, counters, handlers and run identifiers are set by callers. DatabaseRow must be assigned
 * before use. The null-conditional members then return null or defaults, but Filter, Type,
 * ShouldSynchronizeParameters, MetadataObject, AppendOnlyImport and
 * ShouldSynchronizeComputedFormula dereference it directly. SqlDialect is resolved lazily and
 * cached.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Brivitro.DataProcessing.CustomFields;
using Brivitro.App.Classes.Synchronize.Tools;
using Brivitro.App.MenuTree.Controllers;
using Brivitro.App.Tools.CommandLine.Tools;
using Brivitro.App.UserControls.DataLineage;
using Brivitro.Data.Base.Tools;
using Brivitro.Import.Base;
using Brivitro.Import.Enums;
using Brivitro.Import.ImportFilter;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Interfaces.Exceptions;
using Brivitro.Import.Interfaces.Tracking;
using Brivitro.Import.Models;
using Brivitro.Import.Tools;
using Brivitro.Shared.Enums;
using Parsers.Domain;

namespace Brivitro.App.Classes.Synchronize;

public class SynchronizeParameters : SynchronizeParametersBase, ISynchronizeParameters
{
    /// <summary>
    /// Fixed number of progress steps added on top of the synchronized object count.
    /// </summary>
    public const int NUMBER_OF_STEPS = 11;

    /// <summary>
    /// Created once per instance and never replaced, since the property has only a getter.
    /// </summary>
    public ImportSchemaUpdateContainer ImportSchemaUpdateContainer { get; } = new();

    public App.Tools.CommandLine.Tools.Log Log { get; set; }

    #region ImportDatabaseRow
    /// <summary>
    /// Interface view of DatabaseRow that every pass-through member below reads, so assigning a new
    /// DatabaseRow changes all of them at once.
    /// </summary>
    public IImportDatabaseRow ImportDatabaseRow => DatabaseRow;
    public DatabaseRow DatabaseRow { get; set; }

    public string DatabaseName => ImportDatabaseRow?.Name;
    /// <summary>
    /// -1 stands for no database row being set.
    /// </summary>
    public int DatabaseId => ImportDatabaseRow?.Id ?? -1;

    public string Host => ImportDatabaseRow?.Host;
    public List<string> Schemas => ImportDatabaseRow?.Schemas;
    
    /// <summary>
    /// These two have no null check, unlike most neighbours, so reading them requires DatabaseRow
    /// to be set.
    /// </summary>
    public override FilterRulesCollection Filter => ImportDatabaseRow.Filter;
    public override SharedDatabaseTypeEnum.DatabaseType? Type => ImportDatabaseRow.Type;

    public string ServiceName => ImportDatabaseRow?.ServiceName;
    public string SchemasListForCondition => ImportDatabaseRow?.SchemasListForCondition;
    public string Name => ImportDatabaseRow?.Name;
    public string HasMultipleSchemasForCondition => ImportDatabaseRow?.HasMultipleSchemasForCondition;
    public string Param1 => ImportDatabaseRow?.Param1;
    public string Param2 => ImportDatabaseRow?.Param2;
    public string Param3 => ImportDatabaseRow?.Param3;
    public string Param4 => ImportDatabaseRow?.Param4;
    public string Param5 => ImportDatabaseRow?.Param5;
    public string Param6 => ImportDatabaseRow?.Param6;
    public string Param7 => ImportDatabaseRow?.Param7;
    public string Param8 => ImportDatabaseRow?.Param8;
    public string Param9 => ImportDatabaseRow?.Param9;
    public string Param10 => ImportDatabaseRow?.Param10;
    public object Connection => ImportDatabaseRow?.Connection;
    public ObservableCollection<ObjectRow> TableRows => ImportDatabaseRow?.TableRows;
    public string Perspective => ImportDatabaseRow?.Perspective;
    public bool ShouldSynchronizeParameters => ImportDatabaseRow.SynchronizeParameters;

    /// <summary>
    /// Reads and writes the row's Tag, so the metadata object lives on the database row and is seen
    /// by anything else holding that row.
    /// </summary>
    public object MetadataObject { get => ImportDatabaseRow.Tag; set => ImportDatabaseRow.Tag = value; }

    public bool AppendOnlyImport => ImportDatabaseRow.AppendOnlyImport;

    public string GetSchemasListForCondition(Func<string, string> escapingFunction)
        => ImportDatabaseRow?.GetSchemasListForCondition(escapingFunction);
    #endregion ImportDatabaseRow

    public bool IsDbAdded { get; set; }
    public bool IsLocalFileImport { get; set; }
    public int SynchObjectsCount { get; set; } = 0;
    public bool ImportDependencies { get; set; } = false;
    public bool ImportAutomaticLineage { get; set; } = false;
    public bool ImportCopyHistory { get; set; } = false;
    public bool ImportRowCountAndStatistics { get; set; }
    public bool ImportReportsUsage { get; set; }
    public Locker DbSynchLocker { get; set; }
    /// <summary>
    /// Total used for progress: for example, 40 synchronized objects give 40 + 11 = 51.
    /// </summary>
    public int AllObjectsCount => SynchObjectsCount + NUMBER_OF_STEPS;

    public bool FullImport { get; set; }
    public bool UpdateEntireDocumentation { get; set; }
    public IObjectsCustomFields ObjectsCustomFields { get; set; } = null;
    public int UpdateId { get; set; }
    public Guid ImportGuid { get; set; }
    public ImportTypeEnum.ImportType ImportType { get; set; }

    public IExceptionHandler DesktopExceptionHandler { get; set; } = null;
    /// <summary>
    /// The same instance as DesktopExceptionHandler, seen through the import interface, and null
    /// until that handler is assigned.
    /// </summary>
    public IImportExceptionHandler ImportExceptionHandler => DesktopExceptionHandler;

    public IImportProgressManager ImportProgressManager { get; set; }

    public int DependenciesCount { get; set; } = 0;

    public int LicenseId { get; set; }
    public string ProductVersion { get; set; }

    public FilterObjectTypeEnum.FilterObjectType[] GetFilterTypes()
        => ImportDatabaseRow?.GetFilterTypes() ?? Array.Empty<FilterObjectTypeEnum.FilterObjectType>();

    public FilterObjectTypeEnum.FilterObjectType[] GetServerLevelFilterTypes()
        => ImportDatabaseRow?.GetServerLevelFilterTypes() ?? Array.Empty<FilterObjectTypeEnum.FilterObjectType>();

    public INavigationDataLayerController NavigationDataLayerController { get; set; } = null;

    private SqlLanguage? sqlDialect = null;
    /// <summary>
    /// Computed from the database id and type on the first read and cached. A null result leaves
    /// the field empty, so the lookup repeats on later reads until it returns a language. Assigning
    /// null likewise forces a fresh lookup on the next read.
    /// </summary>
    public SqlLanguage? SqlDialect
    {
        get
        {
            if (!sqlDialect.HasValue)
                sqlDialect = DataFlowHelper.GetSqlLanguage(ImportDatabaseRow?.Id, ImportDatabaseRow?.Type);
            return sqlDialect;
        }
        set
        {
            sqlDialect = value;
        }
    }
    
    public string DefaultSchema => ImportDatabaseRow?.DefaultSchema;
    
    public bool HasImportUsingCustomFields { get; set; }
    public BaseCustomFieldsSupport CustomFieldsSupport { get; set; }
    public DatabaseVersionUpdate DatabaseVersionUpdate { get; set; }
    public bool ShouldSynchronizeComputedFormula => DatabaseRow.SynchronizeColumnsComputedFormula;

    /// <summary>
    /// Constant product identifier that this implementation reports to import code.
    /// </summary>
    public string Product => "SOURCE";
    /// <summary>
    /// Read from the global history settings on every access, not stored per run.
    /// </summary>
    public bool IsSavingHistoryEnabled => Brivitro.App.History.Helpers.HistoryProperties.SavingEnabled;
    public string ForbiddenCfName => "field0";
    public bool HasParentObjects { get; set; }
    /// <summary>
    /// Resolved from the current login on every access, so it reflects whoever is logged in at the
    /// time of the read.
    /// </summary>
    public string UserSynchronzing => LoginStrategy.GetUserName();

    /// <summary>
    /// Explicit interface members route to the inherited filtering methods, in both the variant
    /// without a schema and the variant with one.
    /// </summary>
    bool ISynchronizeParameters.IsObjectFilteredOut(string objectName, FilterObjectTypeEnum.FilterObjectType type)
        => IsObjectFilteredOut(objectName, type);
    bool ISynchronizeParameters.IsObjectFilteredOut(string objectSchema, string objectName, FilterObjectTypeEnum.FilterObjectType type)
        => IsObjectFilteredOut(objectSchema, objectName, type);
}
