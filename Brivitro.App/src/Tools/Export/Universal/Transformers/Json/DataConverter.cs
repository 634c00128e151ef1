/*
 * Builds menu tree items from repository models. Area and domain lists are filtered by database
 * class into the matching item kind, and glossaries and documentations map one to one.
 * ToObjectFolders groups an object's linked objects into one folder per object type through Add.
 * Every method treats a null input as empty and returns a list built at once, so enumerating it
 * again creates no new items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brivitro.App.DataRepository.Models;
using Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree;
using Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree.Folders;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json
{
    /// <summary>
    /// Turns the repository's models into the items of the exported menu tree.
    /// </summary>
    internal static class DataConverter
    {
        /// <summary>
        /// Business areas and data areas; areas of other classes are left out.
        /// </summary>
        public static IEnumerable<IMenuTreeItem> ToMenuTree(IEnumerable<IArea> areas, IMenuTreeItem parent)
        {
            // Each area becomes a business area or data area item according to its database class.
            // Other classes map to null, which the Where step drops, so the result can be shorter
            // than the input.
            return (areas ?? Enumerable.Empty<IArea>()).Select(area => area.DatabaseClass switch
            {
                SharedDatabaseClassEnum.DatabaseClass.BusinessArea => (IMenuTreeItem)new MenuTree.BusinessArea(area, parent),
                SharedDatabaseClassEnum.DatabaseClass.DataArea => new MenuTree.DataArea(area, parent),
                _ => null
            }).Where(x => x != null).ToList();
        }

        /// <summary>
        /// Business domains and data domains; domains of other classes are left out.
        /// </summary>
        public static IEnumerable<IMenuTreeItem> ToMenuTree(IEnumerable<IDomain> domains, IMenuTreeItem parent)
        {
            // The plain Domain class and BusinessDomain both become business domain items. Only
            // DataDomain gives a data domain item.
            return (domains ?? Enumerable.Empty<IDomain>()).Select(domain => domain.DatabaseClass switch
            {
                SharedDatabaseClassEnum.DatabaseClass.Domain or SharedDatabaseClassEnum.DatabaseClass.BusinessDomain => (IMenuTreeItem)new MenuTree.BusinessDomain(domain, parent),
                SharedDatabaseClassEnum.DatabaseClass.DataDomain => new MenuTree.DataDomain(domain, parent),
                _ => null
            }).Where(x => x != null).ToList();
        }

        public static IEnumerable<IMenuTreeItem> ToMenuTree(IEnumerable<IGlossary> glossaries, IMenuTreeItem parent)
        {
            // Nothing is filtered here: every glossary gives one item under the given parent.
            return (glossaries ?? Enumerable.Empty<IGlossary>()).Select(x => (IMenuTreeItem)new MenuTree.Glossary(x, parent)).ToList();
        }

        public static IEnumerable<IMenuTreeItem> ToMenuTree(IEnumerable<IDocumentation> documentations, IMenuTreeItem parent)
        {
            return (documentations ?? Enumerable.Empty<IDocumentation>()).Select(x => (IMenuTreeItem)new MenuTree.Documentation(x, parent)).ToList();
        }

        /// <summary>
        /// One folder per object type the model holds objects of, in the order of the repository
        /// tree; types without objects get no folder. The objects' parent is owner.
        /// </summary>
        public static IEnumerable<IMenuTreeItem> ToObjectFolders(IObjectWithLinkedObjects model, IMenuTreeItem owner)
        {
            // The order of the Add calls below fixes the order of the folders and their Order
            // values, so a new object type belongs where its folder should appear.
            var result = new List<IMenuTreeItem>();
            if (model == null)
            {
                return result;
            }

            // In each call, the first string is the folder's menu type and id suffix, and the
            // second is its displayed name. The objects themselves are created with owner as their
            // parent, not the folder that lists them.
            Add(result, owner, "tables", "Tables", model.Tables, x => new MenuTree.Table(x, owner), p => new Tables(p));
            Add(result, owner, "views", "Views", model.Views, x => new MenuTree.View(x, owner), p => new Views(p));
            Add(result, owner, "procedures", "Procedures", model.Procedures, x => new MenuTree.Procedure(x, owner), p => new Procedures(p));
            Add(result, owner, "functions", "Functions", model.Functions, x => new MenuTree.Function(x, owner), p => new Functions(p));
            Add(result, owner, "structures", "Structures", model.Structures, x => new MenuTree.Structure(x, owner), p => new Structures(p));
            Add(result, owner, "sql_queries", "SQL Queries", model.SqlQueries, x => new MenuTree.SqlQuery(x, owner), p => new SqlQueries(p));
            Add(result, owner, "graph_nodes", "Graph Nodes", model.GraphNodes, x => new MenuTree.GraphNode(x, owner), p => new GraphNodes(p));
            Add(result, owner, "graph_edges", "Graph Edges", model.GraphEdges, x => new MenuTree.GraphEdge(x, owner), p => new GraphEdges(p));
            Add(result, owner, "app_lists", "App Lists", model.AppLists, x => new MenuTree.AppList(x, owner), p => new AppLists(p));
            Add(result, owner, "cubes", "Cubes", model.Cubes, x => new MenuTree.Cube(x, owner), p => new Cubes(p));
            Add(result, owner, "dimensions", "Dimensions", model.Dimensions, x => new MenuTree.Dimension(x, owner), p => new Dimensions(p));
            Add(result, owner, "data_types", "Data Types", model.DataTypes, x => new MenuTree.DataType(x, owner), p => new DataTypes(p));
            Add(result, owner, "destinations", "Destinations", model.Destinations, x => new MenuTree.Destination(x, owner), p => new Destinations(p));
            Add(result, owner, "entities", "Entities", model.Entities, x => new MenuTree.Entity(x, owner), p => new Entities(p));
            Add(result, owner, "forms", "Forms", model.Forms, x => new MenuTree.Form(x, owner), p => new MenuTree.Folders.Forms(p));
            Add(result, owner, "search_indexes", "Search Indexes", model.SearchIndexes, x => new MenuTree.SearchIndex(x, owner), p => new SearchIndexes(p));
            Add(result, owner, "sequences", "Sequences", model.Sequences, x => new MenuTree.Sequence(x, owner), p => new Sequences(p));
            Add(result, owner, "sources", "Sources", model.Sources, x => new MenuTree.Source(x, owner), p => new Sources(p));
            Add(result, owner, "topics", "Topics", model.Topics, x => new MenuTree.Topic(x, owner), p => new Topics(p));
            Add(result, owner, "packages", "Packages", model.Packages, x => new MenuTree.Package(x, owner), p => new Packages(p));
            Add(result, owner, "etl_programs", "ETL Programs", model.EtlPrograms, x => new MenuTree.EtlProgram(x, owner), p => new EtlPrograms(p));
            Add(result, owner, "programs", "Programs", model.Programs, x => new MenuTree.Program(x, owner), p => new Programs(p));
            Add(result, owner, "apis", "APIs", model.APIs, x => new MenuTree.API(x, owner), p => new APIs(p));
            Add(result, owner, "jobs", "Jobs", model.Jobs, x => new MenuTree.Job(x, owner), p => new Jobs(p));
            Add(result, owner, "sql_scripts", "SQL Scripts", model.SqlScripts, x => new MenuTree.SqlScript(x, owner), p => new SqlScripts(p));
            Add(result, owner, "data_change_trackings", "Data Change Tracking", model.DataChangeTrackings, x => new MenuTree.DataChangeTracking(x, owner), p => new DataChangeTrackings(p));
            return result;
        }

        /// <summary>
        /// Adds nothing for a null or empty list, so a folder is never empty. Otherwise the folder
        /// is created for owner and then filled in: with owner id "X" and menu type "tables", its
        /// id and object id are both "X_tables". Order is the count of folders already added, so it
        /// has no gaps: a model with views but no tables gets its views folder at Order 0.
        /// </summary>
        private static void Add<TModel>(List<IMenuTreeItem> result, IMenuTreeItem owner, string menuType, string menuName,
            IList<TModel> models, Func<TModel, IMenuTreeItem> toItem, Func<IMenuTreeItem, MenuTree.Folder> toFolder)
        {
            if (models == null || models.Count == 0)
            {
                return;
            }

            var folder = toFolder(owner);
            folder.Id = owner.Id + "_" + menuType;
            folder.ObjectId = folder.Id;
            folder.MenuType = menuType;
            folder.MenuName = menuName;
            // The children are created once here with ToList, so the folder holds fixed items.
            folder.MenuChildren = models.Select(toItem).ToList();
            folder.Order = result.Count;
            result.Add(folder);
        }
    }
}
