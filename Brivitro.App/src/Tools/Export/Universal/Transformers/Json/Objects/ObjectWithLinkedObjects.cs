/*
 * Flattens the linked-object folders under a menu tree node into per-category lists for JSON
 * export. A subclass supplies the root node through GetIMenuTreeItemModel and calls
 * LoadLinkedObjects, which runs one loader per category. Each loader asks GetmenuTreeItems for the
 * items in the first matching folder under any LinkedObjects child of the root. It then fills two
 * serialized properties: the custom field names and one ItemsTableRow per item. The first six
 * categories leave their row list null when no folder exists, while the rest go through
 * LoadObjects and end up with empty lists.
 */
using Brivitro.App.DataRepository.Models;
using Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree;
using Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree.Base;
using Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree.Folders;
using Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Parts;
using Brivitro.Shared.Enums;
using Newtonsoft.Json;
using SharedObjectTypeEnum = Brivitro.Shared.Enums.SharedObjectTypeEnum;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects;

/// <summary>
/// Base for export objects whose menu node owns linked-object folders; the derived type decides
/// which node is read.
/// </summary>
abstract class ObjectWithLinkedObjects
{
    /// <summary>
    /// Supplies the root node whose children are scanned for LinkedObjects nodes; GetChildrenOf
    /// calls it once per category, so 25 times per LoadLinkedObjects call.
    /// </summary>
    protected abstract IMenuTreeItem GetIMenuTreeItemModel();

    /// <summary>
    /// Each category is a pair of properties: a *_custom_fields list of field names for the whole
    /// category, and a row list where each row carries its own custom fields in a dictionary keyed
    /// by field name. The setters are private, and the Load methods below are the only writers in
    /// this class.
    /// </summary>
    [JsonProperty("tables_custom_fields")] public List<string> TablesCustomFields { get; private set; }
    [JsonProperty("tables")] public List<ItemsTableRow> Tables { get; private set; }
    [JsonProperty("views_custom_fields")] public List<string> ViewsCustomFields { get; private set; }
    [JsonProperty("views")] public List<ItemsTableRow> Views { get; private set; }
    [JsonProperty("procedures_custom_fields")] public List<string> ProceduresCustomFields { get; private set; }
    [JsonProperty("procedures")] public List<ItemsTableRow> Procedures { get; private set; }
    [JsonProperty("functions_custom_fields")] public List<string> FunctionsCustomFields { get; private set; }
    [JsonProperty("functions")] public List<ItemsTableRow> Functions { get; private set; }
    [JsonProperty("structures_custom_fields")] public List<string> StructuresCustomFields { get; private set; }
    [JsonProperty("structures")] public List<ItemsTableRow> Structures { get; private set; }
    [JsonProperty("sql_queries_custom_fields")] public List<string> SqlQueriesCustomFields { get; private set; }
    [JsonProperty("sql_queries")] public List<ItemsTableRow> SqlQueries { get; private set; }
    [JsonProperty("graph_nodes_custom_fields")] public List<string> GraphNodesCustomFields { get; private set; }
    [JsonProperty("graph_nodes")] public List<ItemsTableRow> GraphNodes { get; private set; }
    [JsonProperty("app_lists_custom_fields")] public List<string> AppListsCustomFields { get; private set; }
    [JsonProperty("app_lists")] public List<ItemsTableRow> AppLists { get; private set; }
    [JsonProperty("cubes_custom_fields")] public List<string> CubesCustomFields { get; private set; }
    [JsonProperty("cubes")] public List<ItemsTableRow> Cubes { get; private set; }
    [JsonProperty("data_types_custom_fields")] public List<string> DataTypesCustomFields { get; private set; }
    [JsonProperty("data_types")] public List<ItemsTableRow> DataTypes { get; private set; }
    [JsonProperty("destinations_custom_fields")] public List<string> DestinationsCustomFields { get; private set; }
    [JsonProperty("destinations")] public List<ItemsTableRow> Destinations { get; private set; }
    [JsonProperty("dimensions_custom_fields")] public List<string> DimensionsCustomFields { get; private set; }
    [JsonProperty("dimensions")] public List<ItemsTableRow> Dimensions { get; private set; }
    [JsonProperty("entities_custom_fields")] public List<string> EntitiesCustomFields { get; private set; }
    [JsonProperty("entities")] public List<ItemsTableRow> Entities { get; private set; }
    [JsonProperty("forms_custom_fields")] public List<string> FormsCustomFields { get; private set; }
    [JsonProperty("forms")] public List<ItemsTableRow> Forms { get; private set; }
    [JsonProperty("graph_edges_custom_fields")] public List<string> GraphEdgesCustomFields { get; private set; }
    [JsonProperty("graph_edges")] public List<ItemsTableRow> GraphEdges { get; private set; }
    [JsonProperty("search_indexes_custom_fields")] public List<string> SearchIndexesCustomFields { get; private set; }
    [JsonProperty("search_indexes")] public List<ItemsTableRow> SearchIndexes { get; private set; }
    [JsonProperty("sequences_custom_fields")] public List<string> SequencesCustomFields { get; private set; }
    [JsonProperty("sequences")] public List<ItemsTableRow> Sequences { get; private set; }
    [JsonProperty("sources_custom_fields")] public List<string> SourcesCustomFields { get; private set; }
    [JsonProperty("sources")] public List<ItemsTableRow> Sources { get; private set; }
    [JsonProperty("topics_custom_fields")] public List<string> TopicsCustomFields { get; private set; }
    [JsonProperty("topics")] public List<ItemsTableRow> Topics { get; private set; }
    [JsonProperty("packages_custom_fields")] public List<string> PackagesCustomFields { get; private set; }
    [JsonProperty("packages")] public List<ItemsTableRow> Packages { get; private set; }
    [JsonProperty("etl_programs_custom_fields")] public List<string> EtlProgramsCustomFields { get; private set; }
    [JsonProperty("etl_programs")] public List<ItemsTableRow> EtlPrograms { get; private set; }
    [JsonProperty("programs_custom_fields")] public List<string> ProgramsCustomFields { get; private set; }
    [JsonProperty("programs")] public List<ItemsTableRow> Programs { get; private set; }
    [JsonProperty("apis_custom_fields")] public List<string> APIsCustomFields { get; private set; }
    [JsonProperty("apis")] public List<ItemsTableRow> APIs { get; private set; }
    [JsonProperty("jobs_custom_fields")] public List<string> JobsCustomFields { get; private set; }
    [JsonProperty("jobs")] public List<ItemsTableRow> Jobs { get; private set; }
    [JsonProperty("sql_scripts_custom_fields")] public List<string> SqlScriptsCustomFields { get; private set; }
    [JsonProperty("sql_scripts")] public List<ItemsTableRow> SqlScripts { get; private set; }

    /// <summary>
    /// Loads nothing, so every one of the fifty list properties stays null until LoadLinkedObjects
    /// runs.
    /// </summary>
    public ObjectWithLinkedObjects()
    {
    }

    /// <summary>
    /// The loaders are independent: each only reads the tree and writes its own pair of properties,
    /// so their order here doesn't change the result. Calling this again replaces every list with
    /// one built from the current tree.
    /// </summary>
    protected void LoadLinkedObjects()
    {
        LoadTables();
        LoadViews();
        LoadProcedures();
        LoadFunctions();
        LoadStructures();
        LoadSqlQueries();
        LoadGraphNodes();
        LoadAppLists();
        LoadCubes();
        LoadDataTypes();
        LoadDestinations();
        LoadDimensions();
        LoadEntities();
        LoadForms();
        LoadGraphEdges();
        LoadSearchIndexes();
        LoadSequences();
        LoadSources();
        LoadTopics();
        LoadPackages();
        LoadEtlPrograms();
        LoadPrograms();
        LoadAPIs();
        LoadJobs();
        LoadSqlScripts();
    }

    private void LoadTables()
    {
        // Null when no LinkedObjects child of the root holds a Tables folder; Tables then stays
        // null rather than empty, unlike the categories built through LoadObjects.
        var tables = GetmenuTreeItems<Tables, MenuTree.Table>();
        // Column names for the tables section, computed by CustomField from the custom fields of
        // every table item.
        TablesCustomFields = CustomField.GetUniqueNamesWithValue(tables, x => x.model.CustomFields)?.ToList();;
        // Unlike every other category, Type and Subtype come from each table model's own
        // ObjectType rather than a fixed enum member, so rows in one list can carry different type
        // strings if the models differ. ToDictionary throws if a single table has two custom
        // fields with the same Name, and each model's CustomFields must be non-null.
        Tables = tables?.Select(x => new ItemsTableRow()
        {
            Id = x.Id,
            Name = x.MenuName,
            Type = SharedObjectTypeEnum.TypeToString(x.model.ObjectType),
            Subtype = Brivitro.Shared.Enums.SharedObjectSubtypeEnum.TypeToString(x.model.ObjectType, x.model.Subtype),
            IsUserDefined = x.model.Source == UserTypeEnum.UserType.User,
            CustomFields = x.model.CustomFields.ToDictionary(m => m.Name, m => new CustomField(m))
        }).ToList();
    }

    private void LoadViews()
    {
        // Same shape as LoadTables, but every row's type is fixed to View instead of read from the
        // model.
        var views = GetmenuTreeItems<Views, MenuTree.View>();
        ViewsCustomFields = CustomField.GetUniqueNamesWithValue(views, x => x.model.CustomFields)?.ToList();;
        Views = views?.Select(x => new ItemsTableRow()
        {
            Id = x.Id,
            Name = x.MenuName,
            Type = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.View),
            Subtype = Brivitro.Shared.Enums.SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.View, x.model.Subtype),
            IsUserDefined = x.model.Source == UserTypeEnum.UserType.User,
            CustomFields = x.model.CustomFields.ToDictionary(m => m.Name, m => new CustomField(m))
        }).ToList();
    }

    private void LoadProcedures()
    {
        var procedures = GetmenuTreeItems<Procedures, MenuTree.Procedure>();
        ProceduresCustomFields = CustomField.GetUniqueNamesWithValue(procedures, x => x.model.CustomFields)?.ToList();;
        // Left null when the folder is missing, as with the other five categories assigned
        // directly rather than through LoadObjects.
        Procedures = procedures?.Select(x => new ItemsTableRow()
        {
            Id = x.Id,
            Name = x.MenuName,
            Type = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Procedure),
            Subtype = Brivitro.Shared.Enums.SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Procedure, x.model.Subtype),
            IsUserDefined = x.model.Source == UserTypeEnum.UserType.User,
            CustomFields = x.model.CustomFields.ToDictionary(m => m.Name, m => new CustomField(m))
        }).ToList();
    }

    private void LoadFunctions()
    {
        var functions = GetmenuTreeItems<Functions, MenuTree.Function>();
        FunctionsCustomFields = CustomField.GetUniqueNamesWithValue(functions, x => x.model.CustomFields)?.ToList();;
        // Rows are typed Function for every item; duplicate custom field names on one item make
        // ToDictionary throw here too.
        Functions = functions?.Select(x => new ItemsTableRow()
        {
            Id = x.Id,
            Name = x.MenuName,
            Type = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Function),
            Subtype = Brivitro.Shared.Enums.SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Function, x.model.Subtype),
            IsUserDefined = x.model.Source == UserTypeEnum.UserType.User,
            CustomFields = x.model.CustomFields.ToDictionary(m => m.Name, m => new CustomField(m))
        }).ToList();
    }

    private void LoadStructures()
    {
        var structures = GetmenuTreeItems<Structures, MenuTree.Structure>();
        StructuresCustomFields = CustomField.GetUniqueNamesWithValue(structures, x => x.model.CustomFields)?.ToList();;
        Structures = structures?.Select(x => new ItemsTableRow()
        {
            Id = x.Id,
            Name = x.MenuName,
            Type = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Structure),
            Subtype = Brivitro.Shared.Enums.SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Structure, x.model.Subtype),
            IsUserDefined = x.model.Source == UserTypeEnum.UserType.User,
            CustomFields = x.model.CustomFields.ToDictionary(m => m.Name, m => new CustomField(m))
        }).ToList();
    }

    private void LoadSqlQueries()
    {
        var sqlQueries = GetmenuTreeItems<SqlQueries, MenuTree.SqlQuery>();
        SqlQueriesCustomFields = CustomField.GetUniqueNamesWithValue(sqlQueries, x => x.model.CustomFields)?.ToList();;
        // Last of the directly assigned categories; the categories after it use LoadObjects, which
        // builds the same row fields.
        SqlQueries = sqlQueries?.Select(x => new ItemsTableRow()
        {
            Id = x.Id,
            Name = x.MenuName,
            Type = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.SqlQuery),
            Subtype = Brivitro.Shared.Enums.SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.SqlQuery, x.model.Subtype),
            IsUserDefined = x.model.Source == UserTypeEnum.UserType.User,
            CustomFields = x.model.CustomFields.ToDictionary(m => m.Name, m => new CustomField(m))
        }).ToList();
    }
    
    /// <summary>
    /// Shared builder for the categories from graph nodes onward. It appends into lists the caller
    /// has already created, so a missing folder leaves them empty instead of null. For example, a
    /// Cubes folder holding two cubes, one with custom fields and one with none, yields two rows
    /// typed from Olap_Cube; the second row gets an empty dictionary.
    /// </summary>
    private void LoadObjects<T>(SharedObjectTypeEnum.ObjectType objectType, IEnumerable<T> objects, List<string> objectTypeCustomFields, List<ItemsTableRow> objectTypeObjects) where T : BaseMenuTreeItem
    {
        // objects is passed through even when null; the empty fallback covers only a null result
        // from GetUniqueNamesWithValue.
        if (objectTypeCustomFields != null)
            objectTypeCustomFields.AddRange(CustomField.GetUniqueNamesWithValue(objects, x => x.model.CustomFields)?.ToList()?? []);
        // Rows are added only when a folder was found and the target list exists. The objects
        // sequence is enumerated again here, which re-runs the lazy Cast over the folder's
        // children.
        if (objectTypeObjects != null && objects != null)
            objectTypeObjects.AddRange(objects.Select(x => new ItemsTableRow()
            {
                Id = x.Id,
                Name = x.MenuName,
                Type = SharedObjectTypeEnum.TypeToString(objectType),
                Subtype = Brivitro.Shared.Enums.SharedObjectSubtypeEnum.TypeToString(objectType, x.model.Subtype),
                IsUserDefined = x.model.Source == UserTypeEnum.UserType.User,
                CustomFields = x.model.CustomFields.ToDictionary(m => m.Name, m => new CustomField(m))
            }));
    }

    /// <summary>
    /// Collects the children of every child of the root whose runtime type is T or derives from it,
    /// flattened into one list in tree order. Example: root children [LinkedObjects A holding
    /// folders Tables T1 and Views V1, some other node, LinkedObjects B holding Tables T2] give
    /// [T1, V1, T2].
    /// </summary>
    protected IEnumerable<IMenuTreeItem> GetChildrenOf<T>() where T : IMenuTreeItem
    {
        var result = new List<IMenuTreeItem>();
        // The root's direct children are visited in order, so folders from earlier LinkedObjects
        // nodes come first in the result.
        foreach (var child in GetIMenuTreeItemModel()?.MenuChildren)
        {
            // IsAssignableFrom on the runtime type also accepts subclasses of T, which an exact
            // type comparison would reject.
            if (typeof(T).IsAssignableFrom(child.GetType()))
            {
                result.AddRange(child.MenuChildren);
            }
        }

        // Empty, not null, when no child of the root matches T.
        return result;
    }

    /// <summary>
    /// T picks the folder type to look for, and U is the item type that folder's children are cast
    /// to.
    /// </summary>
    private IEnumerable<U> GetmenuTreeItems<T, U>()
        where T : MenuTree.Folder
        where U : BaseMenuTreeItem
    {
        // FirstOrDefault keeps only the first folder of type T, so in the GetChildrenOf example T2
        // is skipped and only T1's children are returned. The result is null when no such folder
        // exists. Cast<U> is lazy, so a child that isn't a U throws InvalidCastException when the
        // caller enumerates, not here.
        return (GetChildrenOf<LinkedObjects>()?.OfType<T>()?.FirstOrDefault() as MenuTree.Folder)?.MenuChildren?.Cast<U>();
    }
    
    private void LoadGraphNodes()
    {
        var graphNodes = GetmenuTreeItems<GraphNodes, MenuTree.GraphNode>();
        // Fresh empty lists are assigned before LoadObjects fills them, so after loading this
        // category is never null, even without a folder.
        GraphNodesCustomFields = [];
        GraphNodes = [];
        LoadObjects(SharedObjectTypeEnum.ObjectType.GraphNode, graphNodes, GraphNodesCustomFields, GraphNodes);
    }

    private void LoadAppLists()
    {
        var apiLists = GetmenuTreeItems<AppLists, MenuTree.AppList>();
        AppListsCustomFields = [];
        AppLists = [];
        // The row type written for app lists is AppList; the folder and item types only locate the
        // nodes.
        LoadObjects(SharedObjectTypeEnum.ObjectType.AppList, apiLists, AppListsCustomFields, AppLists);
    }

    private void LoadCubes()
    {
        var cubes = GetmenuTreeItems<Cubes, MenuTree.Cube>();
        CubesCustomFields = [];
        Cubes = [];
        // Cube rows are typed with the Olap_Cube member.
        LoadObjects(SharedObjectTypeEnum.ObjectType.Olap_Cube, cubes, CubesCustomFields, Cubes);
    }

    private void LoadDataTypes()
    {
        var dataTypes = GetmenuTreeItems<DataTypes, MenuTree.DataType>();
        DataTypesCustomFields = [];
        DataTypes = [];
        LoadObjects(SharedObjectTypeEnum.ObjectType.DataType, dataTypes, DataTypesCustomFields, DataTypes);
    }

    private void LoadDestinations()
    {
        var destinations = GetmenuTreeItems<Destinations, MenuTree.Destination>();
        DestinationsCustomFields = [];
        Destinations = [];
        // The folder and item are named Destination, but rows are typed WarehouseDestination.
        LoadObjects(SharedObjectTypeEnum.ObjectType.WarehouseDestination, destinations, DestinationsCustomFields, Destinations);
    }

    private void LoadDimensions()
    {
        var dimensions = GetmenuTreeItems<Dimensions, MenuTree.Dimension>();
        DimensionsCustomFields = [];
        Dimensions = [];
        // Dimension rows are typed with the Olap_Dimension member, matching the cube category's
        // enum naming.
        LoadObjects(SharedObjectTypeEnum.ObjectType.Olap_Dimension, dimensions, DimensionsCustomFields, Dimensions);
    }

    private void LoadEntities()
    {
        var entities = GetmenuTreeItems<Entities, MenuTree.Entity>();
        EntitiesCustomFields = [];
        Entities = [];
        // Entity rows are typed Mongo_Entity.
        LoadObjects(SharedObjectTypeEnum.ObjectType.Mongo_Entity, entities, EntitiesCustomFields, Entities);
    }

    private void LoadForms()
    {
        // The folder type is written fully qualified here, unlike the other categories; it
        // resolves to the same Folders namespace that is already imported.
        var forms = GetmenuTreeItems<MenuTree.Folders.Forms, MenuTree.Form>();
        FormsCustomFields = [];
        Forms = [];
        LoadObjects(SharedObjectTypeEnum.ObjectType.Form, forms, FormsCustomFields, Forms);
    }

    private void LoadGraphEdges()
    {
        var graphEdges = GetmenuTreeItems<GraphEdges, MenuTree.GraphEdge>();
        GraphEdgesCustomFields = [];
        GraphEdges = [];
        LoadObjects(SharedObjectTypeEnum.ObjectType.GraphEdge, graphEdges, GraphEdgesCustomFields, GraphEdges);
    }

    private void LoadSearchIndexes()
    {
        var searchIndexes = GetmenuTreeItems<SearchIndexes, MenuTree.SearchIndex>();
        SearchIndexesCustomFields = [];
        SearchIndexes = [];
        // Search index rows are typed with the generic Index member rather than a search-specific
        // one.
        LoadObjects(SharedObjectTypeEnum.ObjectType.Index, searchIndexes, SearchIndexesCustomFields, SearchIndexes);
    }

    private void LoadSequences()
    {
        var sequences = GetmenuTreeItems<Sequences, MenuTree.Sequence>();
        SequencesCustomFields = [];
        Sequences = [];
        LoadObjects(SharedObjectTypeEnum.ObjectType.Sequence, sequences, SequencesCustomFields, Sequences);
    }

    private void LoadSources()
    {
        var sources = GetmenuTreeItems<Sources, MenuTree.Source>();
        SourcesCustomFields = [];
        Sources = [];
        // Source rows are typed Source; like every LoadObjects category, IsUserDefined is true
        // only when the model's Source is UserType.User.
        LoadObjects(SharedObjectTypeEnum.ObjectType.Source, sources, SourcesCustomFields, Sources);
    }

    private void LoadTopics()
    {
        var topics = GetmenuTreeItems<Topics, MenuTree.Topic>();
        TopicsCustomFields = [];
        Topics = [];
        LoadObjects(SharedObjectTypeEnum.ObjectType.Topic, topics, TopicsCustomFields, Topics);
    }

    private void LoadPackages()
    {
        var packages = GetmenuTreeItems<Packages, MenuTree.Package>();
        PackagesCustomFields = [];
        Packages = [];
        // Package rows follow the same pattern: empty lists first, then LoadObjects appends.
        LoadObjects(SharedObjectTypeEnum.ObjectType.Package, packages, PackagesCustomFields, Packages);
    }

    private void LoadEtlPrograms()
    {
        var etlPrograms = GetmenuTreeItems<EtlPrograms, MenuTree.EtlProgram>();
        EtlProgramsCustomFields = [];
        EtlPrograms = [];
        // ETL program rows use the ETLProgram member, distinct from the Program member used by
        // LoadPrograms.
        LoadObjects(SharedObjectTypeEnum.ObjectType.ETLProgram, etlPrograms, EtlProgramsCustomFields, EtlPrograms);
    }

    private void LoadPrograms()
    {
        var programs = GetmenuTreeItems<Programs, MenuTree.Program>();
        ProgramsCustomFields = [];
        Programs = [];
        LoadObjects(SharedObjectTypeEnum.ObjectType.Program, programs, ProgramsCustomFields, Programs);
    }

    private void LoadAPIs()
    {
        var apis = GetmenuTreeItems<APIs, MenuTree.API>();
        APIsCustomFields = [];
        APIs = [];
        // API rows are typed Api_Endpoint.
        LoadObjects(SharedObjectTypeEnum.ObjectType.Api_Endpoint, apis, APIsCustomFields, APIs);
    }

    private void LoadJobs()
    {
        var jobs = GetmenuTreeItems<Jobs, MenuTree.Job>();
        JobsCustomFields = [];
        Jobs = [];
        LoadObjects(SharedObjectTypeEnum.ObjectType.Job, jobs, JobsCustomFields, Jobs);
    }

    private void LoadSqlScripts()
    {
        var sqlScripts = GetmenuTreeItems<SqlScripts, MenuTree.SqlScript>();
        SqlScriptsCustomFields = [];
        SqlScripts = [];
        // Last category run by LoadLinkedObjects; SQL script rows are typed SqlScript, separate
        // from the SqlQuery rows built earlier.
        LoadObjects(SharedObjectTypeEnum.ObjectType.SqlScript, sqlScripts, SqlScriptsCustomFields, SqlScripts);
    }
}
