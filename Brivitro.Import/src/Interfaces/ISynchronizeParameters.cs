/*
 * Gathers behind one interface what an import run reads about the source database and the run
 * itself: connection details, schemas, filters, custom fields, progress and error reporting, and
 * run flags. Most members are read-only. Flags such as FullImport, IsDbAdded and
 * ImportDependencies can be reassigned during a run, and so can shared services like DbSynchLocker
 * and ImportProgressManager.
 */
using Brivitro.App.Classes.Synchronize.Tools;
using Brivitro.DataProcessing.CustomFields;
using Brivitro.Import.ImportFilter;
using Brivitro.Import.Interfaces.Tracking;
using Brivitro.Import.Models;
using Brivitro.Import.Tools;
using Brivitro.Shared.Enums;
using Parsers.Domain;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Brivitro.Import.Interfaces;

public interface ISynchronizeParameters
{
    SharedDatabaseTypeEnum.DatabaseType? Type { get; }
    string DatabaseName { get; }
    string Host { get; }
    List<string> Schemas { get; }
    IObjectsCustomFields ObjectsCustomFields { get; }
    FilterRulesCollection Filter { get; }
    /// <summary>
    /// The caller supplies the escaping function as a string-to-string delegate;
    /// SchemasListForCondition is the parameterless property form.
    /// </summary>
    string GetSchemasListForCondition(Func<string, string> escapingFunction);
    string ServiceName { get; }
    string SchemasListForCondition { get; }
    /// <summary>
    /// Ten generic string slots with no fixed meaning at this level; what each one holds depends on
    /// the implementation.
    /// </summary>
    string Param1 { get; }
    string Param2 { get; }
    string Param3 { get; }
    string Param4 { get; }
    string Param5 { get; }
    string Param6 { get; }
    string Param7 { get; }
    string Param8 { get; }
    string Param9 { get; }
    string Param10 { get; }
    string HasMultipleSchemasForCondition { get; }
    /// <summary>
    /// Typed as object, so callers must cast it to the concrete connection class they expect; the
    /// same holds for MetadataObject.
    /// </summary>
    object Connection { get; }
    ObservableCollection<ObjectRow> TableRows { get; }
    bool IsDbAdded { get; set; }
    bool FullImport { get; set; }
    int DatabaseId { get; }
    bool UpdateEntireDocumentation { get; set; }
    Locker DbSynchLocker { get; set; }
    string Perspective { get; }
    bool ShouldSynchronizeParameters { get; }
    object MetadataObject { get; set; }
    bool AppendOnlyImport { get; }
    public FilterObjectTypeEnum.FilterObjectType[] GetFilterTypes();
    public FilterObjectTypeEnum.FilterObjectType[] GetServerLevelFilterTypes();
    SqlLanguage? SqlDialect { get; set; }
    bool HasImportUsingCustomFields { get; set; }
    BaseCustomFieldsSupport CustomFieldsSupport { get; set; }
    IImportProgressManager ImportProgressManager { get; set; }
    IImportExceptionHandler ImportExceptionHandler { get; }
    IImportDatabaseRow ImportDatabaseRow { get; }
    ImportSchemaUpdateContainer ImportSchemaUpdateContainer { get; }
    int UpdateId { get; }
    bool ImportCopyHistory { get; set; }
    bool ShouldSynchronizeComputedFormula { get; }
    int LicenseId { get; set; }
    string ProductVersion { get; set; }
    string Product { get; }
    bool IsSavingHistoryEnabled { get; }
    string ForbiddenCfName { get; }
    bool HasParentObjects { get; set; }
    string UserSynchronzing { get; }
    int DependenciesCount { get; set; }
    bool ImportDependencies { get; set; }
    public bool IsLocalFileImport { get; set; }
    /// <summary>
    /// Two overloads: one matches by object name alone, and the other also takes the schema.
    /// </summary>
    public bool IsObjectFilteredOut(string objectName, FilterObjectTypeEnum.FilterObjectType type);
    public bool IsObjectFilteredOut(string objectSchema, string objectName, FilterObjectTypeEnum.FilterObjectType type);
}
