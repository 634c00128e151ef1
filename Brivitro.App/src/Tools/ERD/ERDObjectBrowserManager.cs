/*
 * Builds and edits an entity-relationship diagram for one area, and proposes the tables and views
 * that could be added to it. The constructors call Reload, which clears the diagram and runs
 * LoadData to rebuild nodes, links and post-its from the area's saved rows; the interactive
 * constructor also pushes display settings into a DiagramControl. ReloadNodeObjects and
 * ReloadNodeObjectsAsync run a series of queries for candidate tables. Each query's results go
 * both into ProposedObjects, which the object browser shows, and into IgnoredNodes, which holds
 * ready-made nodes. The Add…Nodes methods copy chosen candidates from IgnoredNodes onto the
 * diagram, find a free spot for each node, and draw the relations to tables already shown.
 * NormalizeNodesPositions and GetMinimalDiagramPoint shift the whole layout against its top-left
 * corner.
 */
using Brivitro.App.Enums;
using Brivitro.App.Helpers.Enums;
using Brivitro.App.Tools.ERD.Canvas;
using Brivitro.App.Tools.ERD.Diagram;
using Brivitro.App.Tools.Export;
using Brivitro.App.Tools.MessageBoxes;
using Brivitro.App.Tools.XmlExportTools.Model;
using Brivitro.App.Tools.XmlExportTools.Tools;
using Brivitro.App.UserControls.ObjectBrowser;
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.DataProcessing.Classes;
using Brivitro.Model.Data.Erd;
using Brivitro.Model.Enums;
using Brivitro.Shared.Enums;
using Brivitro.Shared.ObjectTypesSupport;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Linq;

namespace Brivitro.App.Tools.ERD
{
    /// <summary>
    /// Object browser manager for an ERD, bound either to an interactive DiagramControl or to a
    /// bare Diagram with no control. When the control is null, all positioning that needs the
    /// control is skipped.
    /// </summary>
    public class ERDObjectBrowserManager : Brivitro.App.UserControls.ObjectBrowser.ObjectBrowserManager
    {
        /// <summary>
        /// Area id read by LoadData and by the methods that add nodes, relations and post-its. It
        /// is set by SetAreaId and by LoadData, while the candidate queries and new browser items
        /// read the separate AreaId property.
        /// </summary>
        private int areaId;
        private readonly Brivitro.App.Tools.ERD.Diagram.DiagramControl control;
        /// <summary>
        /// Diagram whose Elements hold every node, link and post-it this manager reads and changes;
        /// with a control it is the control's own diagram.
        /// </summary>
        public Brivitro.App.Tools.ERD.Diagram.Diagram diagram;

        public int AreaId { private get; set; }

        internal void SetAreaId(int value)
        {
            areaId = value;
        }

        /// <summary>
        /// Shortcut to the diagram's element container, so each read sees the current diagram
        /// contents.
        /// </summary>
        public Brivitro.App.Tools.ERD.Diagram.ElementsContainer Elements
        {
            get
            {
                return diagram.Elements;
            }
        }

        /// <summary>
        /// Top-left corner cached by GetMinimalDiagramPoint, returned without recomputation when no
        /// refresh is asked.
        /// </summary>
        internal System.Drawing.Point LastMinimalDiagramPoint { get; private set; }

        /// <summary>
        /// Deferred query: each enumeration reads the nodes currently on the diagram, so callers
        /// take a ToList snapshot when the set must stay fixed.
        /// </summary>
        public IEnumerable<int> NodesTableIds
        {
            get
            {
                return Elements.Nodes.Select(x => x.TableId);
            }
        }

        /// <summary>
        /// Candidate nodes built by the last reload of node objects, one per returned table or
        /// view, kept so they can be added to the diagram without another load.
        /// </summary>
        internal List<Brivitro.App.Tools.ERD.Diagram.Node> IgnoredNodes { get; private set; }
        internal List<Brivitro.App.Tools.ERD.Diagram.Node> DeletedNodes { get; private set; }
        internal List<Brivitro.App.Tools.ERD.Diagram.Link> DeletedLinks { get; private set; }
        internal List<Brivitro.App.Tools.ERD.Diagram.PostIt> DeletedPostIts { get; private set; }

        /// <summary>
        /// Looks up a candidate, not a diagram node, by its Key; returns null when the last reload
        /// produced no such candidate.
        /// </summary>
        public Brivitro.App.Tools.ERD.Diagram.Node GetNodeFromList(int id)
        {
            return IgnoredNodes.FirstOrDefault(x => x.Key == id);
        }

        /// <summary>
        /// Padding in pixels added on every side of the test rectangle in IsNodePositionEmpty, so
        /// new nodes keep this gap from existing objects.
        /// </summary>
        private readonly int defaultNodesSpace = 100;
        /// <summary>
        /// Upper limit of nodes on one diagram, enforced by RemainingERDObjectsToAdd.
        /// </summary>
        private readonly int maxErdNodes = 500;
        /// <summary>
        /// Additions of up to this many objects go ahead without a confirmation dialog.
        /// </summary>
        private readonly int addingNodesQuestionThreshold = 10;
        /// <summary>
        /// Cancelled whenever a new reload starts, so that an older async reload stops before it
        /// publishes its results.
        /// </summary>
        private CancellationTokenSource reloadCancellationTokenSource = new CancellationTokenSource();

        /// <summary>
        /// Interactive constructor: the control supplies the diagram, and candidate objects are not
        /// loaded here, only the saved diagram.
        /// </summary>
        public ERDObjectBrowserManager(
            int databaseId, 
            int areaId, 
            bool? erdShowTypes, 
            LinkStyleEnum.LinkStyle linkStyle, 
            Brivitro.App.Tools.ERD.Diagram.DiagramControl control, 
            bool notDeletedOnly,
            bool? erdShowNullable)
        {
            this.control = control;
            diagram = control.diagram;
            Reload(databaseId, areaId, erdShowTypes, linkStyle, null, null, notDeletedOnly, false, false, false, null, erdShowNullable, shouldReloadNodeObjects: false);
        }

        /// <summary>
        /// Constructor without a control, such as for export. It passes export data and link
        /// options to LoadData and asks Reload to load candidates, which Reload does only when no
        /// database export data is given.
        /// </summary>
        public ERDObjectBrowserManager(
            int domainId, 
            int areaId, 
            bool? erdShowTypes, 
            LinkStyleEnum.LinkStyle linkStyle, 
            Brivitro.App.Tools.ERD.Diagram.Diagram diagram, 
            List<ExportDataWithDatabaseRow> allDocumentationsData, 
            ExportDataWithDatabaseRow databaseExportData, 
            bool notDeletedOnly, 
            bool setLinks, bool formatted, bool forHtml, 
            OtherFieldsSupport otherFieldsSupport, bool? erdShowNullable)
        {
            control = null;
            this.diagram = diagram;
            Reload(domainId, areaId, erdShowTypes, linkStyle, allDocumentationsData, databaseExportData, notDeletedOnly, setLinks, formatted, forHtml, otherFieldsSupport, erdShowNullable, shouldReloadNodeObjects: true);
        }

        /// <summary>
        /// Fills a diagram for a document of the area: nodes show titles and descriptions as
        /// asked, relation lines show their captions only with showCaption, and nullability
        /// follows nonNullable. No links into an export are set.
        /// </summary>
        public ERDObjectBrowserManager(
            int domainId,
            int areaId,
            bool? erdShowTypes,
            LinkStyleEnum.LinkStyle linkStyle,
            Brivitro.App.Tools.ERD.Diagram.Diagram diagram,
            List<ExportDataWithDatabaseRow> allDocumentationsData,
            ExportDataWithDatabaseRow databaseExportData,
            bool notDeletedOnly,
            bool showTitle,
            bool showDescription,
            bool showCaption,
            bool? nonNullable)
            : this(domainId, areaId, erdShowTypes, linkStyle, diagram, allDocumentationsData, databaseExportData, notDeletedOnly,
                false, false, false, CreateOtherFieldsSupport(showTitle, showDescription), nonNullable)
        {
            // Runs after the chained constructor has loaded all links, so hiding captions acts on
            // the finished diagram.
            if (!showCaption)
            {
                foreach (var link in diagram.Elements.Links)
                {
                    link.ShowTitle = false;
                }
            }
        }

        /// <summary>
        /// Turns the two flags into the field selection that LoadData and node columns consult when
        /// deciding whether titles and descriptions are shown.
        /// </summary>
        private static OtherFieldsSupport CreateOtherFieldsSupport(bool showTitle, bool showDescription)
        {
            var otherFieldsSupport = new OtherFieldsSupport();
            otherFieldsSupport.SetField(OtherFieldEnum.OtherField.Title, showTitle);
            otherFieldsSupport.SetField(OtherFieldEnum.OtherField.Description, showDescription);
            return otherFieldsSupport;
        }

        /// <summary>
        /// Synchronous reload: it first cancels any async reload still running, and empties the
        /// proposals so the browser shows nothing if there is no current tree node.
        /// </summary>
        public override void ReloadObjects(List<int> databaseIDs)
        {
            if (!reloadCancellationTokenSource.IsCancellationRequested)
            {
                reloadCancellationTokenSource.Cancel();
            }

            this.ProposedObjects = new System.Collections.Generic.List<ObjectBrowserItem>();

            if (this.currentObjectTreeNode == null)
            {
                return;
            }

            ReloadNodeObjects(databaseIDs);
        }

        /// <summary>
        /// Replaces the token source after cancelling the old one, so only this call's token stays
        /// live and any earlier call drops its results.
        /// </summary>
        public override async Task ReloadObjectsAsync(List<int> databaseIDs)
        {
            if (!reloadCancellationTokenSource.IsCancellationRequested)
            {
                reloadCancellationTokenSource.Cancel();
            }

            this.reloadCancellationTokenSource = new CancellationTokenSource();

            this.ProposedObjects = new System.Collections.Generic.List<ObjectBrowserItem>();

            if (this.currentObjectTreeNode == null)
            {
                return;
            }

            await ReloadNodeObjectsAsync(databaseIDs, cancellationToken: this.reloadCancellationTokenSource.Token);
        }

        /// <summary>
        /// Collects candidates in up to three steps: tables ignored on this area's ERD, tables
        /// related across areas, and then tables outside the area, either from all documentations
        /// or only from the given databases. When neither ShowObjectsFromAllDbs is set nor
        /// databases are given, the outside step is skipped.
        /// </summary>
        public async Task ReloadNodeObjectsAsync(
            List<int> databaseIDs = null, 
            List<ExportDataWithDatabaseRow> allDocumentationsData = null, 
            ExportDataWithDatabaseRow databaseExportData = null,  
            bool setLinks = false, 
            CancellationToken? cancellationToken = null)
        {
            if (this.currentObjectTreeNode == null)
            {
                return;
            }

            // A single snapshot of diagram table ids, so every query in this run excludes the same
            // set.
            var tablesIds = NodesTableIds.ToList();

            var proposedObjects = new System.Collections.Generic.List<ObjectBrowserItem>();
            var ignoredNodes = new System.Collections.Generic.List<Brivitro.App.Tools.ERD.Diagram.Node>();

            var ignoredTablesAndViews = await StaticData.UnitOfWork.Table.GetTablesAndViewsIgnoredOnERDAsync(AreaId, tablesIds, cancellationTokenSource);
            AddNodes(proposedObjects, ignoredNodes, ignoredTablesAndViews, ERDNodeSource.Module, allDocumentationsData, databaseExportData, setLinks);

            var nodesWithRelationsOut = await StaticData.UnitOfWork.Table.GetTablesWithInterAreaRelationAsync(AreaId, tablesIds, cancellationTokenSource);
            AddNodes(proposedObjects, ignoredNodes, nodesWithRelationsOut, ERDNodeSource.ConnectedWithArea, allDocumentationsData, databaseExportData, setLinks);

            // TableId values of the nodes on the diagram and of the just-found candidates,
            // excluding outside ones, so the outside queries do not offer them again.
            var tableIdsOfNodes = Elements.Nodes.Union(ignoredNodes).Where(x => x.NodeSource != ERDNodeSource.OutsideTheModule).Select(x => x.TableId).ToList();

            // ShowObjectsFromAllDbs takes precedence; databaseIDs are consulted only when it is
            // off.
            if (ShowObjectsFromAllDbs)
            {
                var t = await StaticData.UnitOfWork.Table.GetAllDocsTablesAndViewsOutsideAreaOnErdAsync(tableIdsOfNodes, cancellationTokenSource);
                AddNodes(proposedObjects, ignoredNodes, t, ERDNodeSource.OutsideTheModule, allDocumentationsData, databaseExportData, setLinks);
            }
            else if (databaseIDs != null && databaseIDs.Count > 0)
            {
                var outsideTablesAndViews = await StaticData.UnitOfWork.Table.GetTablesAndViewsOutsideAreaOnErdAsync(databaseIDs, tableIdsOfNodes, cancellationTokenSource);
                AddNodes(proposedObjects, ignoredNodes, outsideTablesAndViews, ERDNodeSource.OutsideTheModule, allDocumentationsData, databaseExportData, setLinks);
            }

            // Cancellation is checked only after all queries, so a superseded run still queries
            // but never overwrites ProposedObjects or IgnoredNodes.
            if (cancellationToken?.IsCancellationRequested ?? false)
            {
                return;
            }

            if (proposedObjects.Any())
            {
                // Keeps the first item per Id and ObjectType, so an object found by an earlier
                // step (Module before ConnectedWithArea before OutsideTheModule) keeps that
                // earlier source.
                proposedObjects = proposedObjects.GroupBy(x => new { x.Id, x.ObjectType }).Select(x => x.FirstOrDefault()).ToList();
            }

            // Both results are assigned together at the end, so the proposals and the stored
            // candidate nodes always come from the same run.
            this.ProposedObjects = proposedObjects;
            this.IgnoredNodes = ignoredNodes;

            this.ProposedObjects.ForEach(x =>
            {
                // Each proposal is tied to the database of the current tree node, or to null if
                // the node has gone.
                x.SetParentDatabase(this.currentObjectTreeNode?.ContainerId);
            });
        }

        /// <summary>
        /// Same steps as ReloadNodeObjectsAsync, without cancellation checks; the two must be
        /// changed together to keep the candidate sources and their order the same.
        /// </summary>
        public void ReloadNodeObjects(
            List<int> databaseIDs = null,
            List<ExportDataWithDatabaseRow> allDocumentationsData = null,
            ExportDataWithDatabaseRow databaseExportData = null,
            bool setLinks = false)
        {
            if (this.currentObjectTreeNode == null)
            {
                return;
            }

            var proposedObjects = new System.Collections.Generic.List<ObjectBrowserItem>();
            var ignoredNodes = new System.Collections.Generic.List<Brivitro.App.Tools.ERD.Diagram.Node>();

            var ignoredTablesAndViews = Brivitro.App.StaticData.UnitOfWork.Table.GetTablesAndViewsIgnoredOnERD(AreaId, NodesTableIds.ToList());
            AddNodes(proposedObjects, ignoredNodes, ignoredTablesAndViews, ERDNodeSource.Module, allDocumentationsData, databaseExportData, setLinks);

            var nodesWithRelationsOut = Brivitro.App.StaticData.UnitOfWork.Table.GetTablesWithInterAreaRelation(AreaId, NodesTableIds.ToList());
            AddNodes(proposedObjects, ignoredNodes, nodesWithRelationsOut, ERDNodeSource.ConnectedWithArea, allDocumentationsData, databaseExportData, setLinks);
            var tableIdsOfNodes = Elements.Nodes.Union(IgnoredNodes).Where(x => x.NodeSource != ERDNodeSource.OutsideTheModule).Select(x => x.TableId).ToList();

            if (ShowObjectsFromAllDbs)
            {
                var t = Brivitro.App.StaticData.UnitOfWork.Table.GetAllDocsTablesAndViewsOutsideAreaOnErd(tableIdsOfNodes);
                AddNodes(proposedObjects, ignoredNodes, t, ERDNodeSource.OutsideTheModule, allDocumentationsData, databaseExportData, setLinks);
            }
            else if (databaseIDs != null && databaseIDs.Count > 0)
            {
                var outsideTablesAndViews = Brivitro.App.StaticData.UnitOfWork.Table.GetTablesAndViewsOutsideAreaOnErd(databaseIDs, tableIdsOfNodes);
                AddNodes(proposedObjects, ignoredNodes, outsideTablesAndViews, ERDNodeSource.OutsideTheModule, allDocumentationsData, databaseExportData, setLinks);
            }

            if (proposedObjects.Any())
            {
                proposedObjects = proposedObjects.GroupBy(x => new { x.Id, x.ObjectType }).Select(x => x.FirstOrDefault()).ToList();
            }

            this.ProposedObjects = proposedObjects;
            this.IgnoredNodes = ignoredNodes;

            this.ProposedObjects.ForEach(x =>
            {
                x.SetParentDatabase(this.currentObjectTreeNode?.ContainerId);
            });
        }
        /// <summary>
        /// Wraps each table row in a browser item. Only items passing IsObjectAllowedAsProposed
        /// become proposals, but every item's node is stored as a candidate. Null or empty input
        /// adds nothing.
        /// </summary>
        private void AddNodes(
            List<ObjectBrowserItem> proposedObjectsList,
            List<Brivitro.App.Tools.ERD.Diagram.Node> ignoredObjectsList,
            IEnumerable<Brivitro.Model.Data.Erd.ErdTableObject> nodes,
            ERDNodeSource source,
            List<ExportDataWithDatabaseRow> allDocumentationsData = null,
            ExportDataWithDatabaseRow databaseExportData = null,
            bool setLinks = false
            )
        {
            if (nodes == null || !nodes.Any())
            {
                return;
            }

            // temp is deferred, so each AddRange below builds its own ERDObjectBrowserItem
            // instances from the same rows.
            var temp = nodes.Select(x => new ERDObjectBrowserItem(x, AreaId, source, allDocumentationsData, databaseExportData, setLinks));
            proposedObjectsList.AddRange(temp.Where(x => IsObjectAllowedAsProposed(x)));
            ignoredObjectsList.AddRange(temp.Select(x => x.NodeData));
        }

        /// <summary>
        /// Sets node.Href only when setLinks is on. Without database export data the link is built
        /// from object type and table id alone. With export data, the link is set only when
        /// ObjectExporter finds the object among exported data, and it points into the database
        /// that was found.
        /// </summary>
        public static void SetLinkForWithProperDatabase(bool setLinks, List<ExportDataWithDatabaseRow> allDocumentationsData, ExportDataWithDatabaseRow databaseExportData, Brivitro.App.Tools.ERD.Diagram.Node node)
        {
            ExportDataWithDatabaseRow? foundingDatabase = null;
            if (setLinks)
            {
                if (databaseExportData == null || ObjectExporter.IsObjectForExport(allDocumentationsData, databaseExportData, node.ObjectType.Value, node.TableId, out foundingDatabase))
                {
                    SetLinkFor(foundingDatabase, node);
                }
            }
        }

        private static void SetLinkFor(ExportDataWithDatabaseRow? databaseExportData, Brivitro.App.Tools.ERD.Diagram.Node node)
        {
            // A null database means no export context, so the link is an id-based one from the
            // object type and table id.
            if (databaseExportData == null)
            {
                node.Href = Brivitro.App.Tools.Export.Universal.Transformers.Json.LinkGenerator.ToId(node.ObjectType, node.TableId);
                return;
            }

            SharedObjectTypeEnum.ObjectType objectType = SharedObjectTypeEnum.ObjectType.Undefined;

            // Finds the registered object type whose node type matches the node's type, falling
            // back to Undefined when none matches.
            var objectTypeTemp = Brivitro.Shared.ObjectTypesSupport.ObjectTypesStrategy.ObjectTypes.FirstOrDefault(x =>
                ObjectTypeHelper.GetObjectTypeNodeSupport(x.Key).NodeType == node.Type)
                .Value?.ObjectType;
            if (objectTypeTemp.HasValue)
            {
                objectType = objectTypeTemp.Value;
            }

            PathCreator creator = new PathCreator();
            // The leading "#" makes the path an in-page anchor within the exported output.
            node.Href = "#" + creator.CreateLink(databaseExportData, objectType, node.IdStringForPath, true);
        }

        /// <summary>
        /// Maps DBNull to null, and anything else to its string form.
        /// </summary>
        internal string ConvertToString(object toConvert)
        {
            if (Convert.IsDBNull(toConvert))
                return null;
            else
                return Convert.ToString(toConvert);
        }

        /// <summary>
        /// Maps DBNull to null; a non-null value must convert to Int32 or Convert.ToInt32 throws.
        /// </summary>
        private int? ConvertToInt(object toConvert)
        {
            if (Convert.IsDBNull(toConvert))
                return null;
            else
                return Convert.ToInt32(toConvert);
        }

        /// <summary>
        /// Rebuilds the whole diagram from stored rows, in this order: control settings, reset of
        /// change-tracking lists, nodes with their relation lists, links, then post-its. Links are
        /// created after all nodes are added, so both ends can be found on the diagram.
        /// </summary>
        private void LoadData(
            int domainId, 
            int areaId, 
            bool? erdShowTypes, 
            LinkStyleEnum.LinkStyle linkStyle, 
            List<ExportDataWithDatabaseRow> allDocumentationsData, 
            ExportDataWithDatabaseRow databaseExportData,
            bool notDeletedOnly, 
            bool setLinks, 
            bool formatted, 
            bool forHtml, 
            OtherFieldsSupport otherFieldsSupport,
            bool? erdShowNullable)
        {
            StaticData.UnitOfWork.Database.GetDataById(domainId);

            //Nodes
            IEnumerable<IGrouping<int, ErdNodeObject>> nodes;
            Point boundaryPoint;
            Dictionary<int, List<ErdNodeColumnObject>> columns;
            List<Brivitro.App.Classes.Synchronize.RelationColumnRow> relationTableDataList;

            // Display settings go to the control only in interactive mode; without a control, node
            // and link flags alone carry them.
            if (control != null)
            {
                control.ContextShowSchema = false;

                // 110 and 19 are the same node width and height constants that GetStartPoint uses.
                int defaultX = -(25 - DiagramControl.GetDiagramGridReminder(110));
                int defaultY = -(25 - DiagramControl.GetDiagramGridReminder(19));


                control.StartPoint = new System.Drawing.Point(defaultX, defaultY);

                // The grid starts at the same point as the view, and GetStartPoint later relies on
                // the two being consistent.
                control.GridStartPoint = control.StartPoint;
                control.ShowColumnTypes = erdShowTypes.GetValueOrDefault();
                control.ShowColumnNullable = erdShowNullable.GetValueOrDefault();
                control.LinkStyle = linkStyle;
            }
            // Fresh lists drop any tracked deletions and candidates from the previous load,
            // because the diagram is rebuilt from storage.
            IgnoredNodes = new List<Brivitro.App.Tools.ERD.Diagram.Node>();
            DeletedNodes = new List<Brivitro.App.Tools.ERD.Diagram.Node>();
            DeletedLinks = new List<Brivitro.App.Tools.ERD.Diagram.Link>();
            DeletedPostIts = new List<Brivitro.App.Tools.ERD.Diagram.PostIt>();
            this.areaId = areaId;

            // Each stored row holds one node joined with one of its relations, so rows are grouped
            // by NodeId to give one group per node.
            List<ErdNodeObject> nodesData = StaticData.UnitOfWork.ErdNode.GetDataByAreaId(areaId);
            nodes = nodesData.GroupBy(x => x.NodeId);
            Elements.ClearElements();
            boundaryPoint = new Point(int.MaxValue, int.MaxValue);
            columns = new System.Collections.Generic.Dictionary<int, List<ErdNodeColumnObject>>();
            // Above 10 rows, all area columns are fetched in one query and indexed by table id;
            // otherwise each node loads its columns through the overload without a list. The count
            // is of rows, so a few nodes with many relations can also cross it.
            if (nodesData.Count > 10)
            {
                columns = StaticData.UnitOfWork.ErdNodeColumn.GetAllErdColumns(this.areaId).GroupBy(x => x.TableId).ToDictionary(x => x.Key, x => x.ToList());
            }

            foreach (IGrouping<int, ErdNodeObject> group in nodes)
            {
                // Node fields are identical across the group, so the first row is enough; the
                // other rows matter only for their relation columns.
                ErdNodeObject data = group.First();
                // Status "D" marks a deleted table: it is skipped when notDeletedOnly is set, and
                // otherwise the node is created flagged as deleted.
                if (notDeletedOnly && ConvertToString(data.Status) == "D")
                    continue;
                // The table id is passed as the node key and must be present, since .Value on a
                // null id throws.
                Brivitro.App.Tools.ERD.Diagram.Node node = diagram.CreateNode(
                    data.DatabaseId,
                    new bool?(PrepareValue.ToBool(data.DatabaseMultipleSchemas)),
                    data.DatabaseShowSchema,
                    data.DatabaseShowSchemaOverride,
                    ConvertToInt(data.TableId).Value,
                    ConvertToString(data.Name),
                    new Point(data.PosX.GetValueOrDefault(), data.PosY.GetValueOrDefault()),
                    ObjectTypeHelper.GetObjectTypeNodeSupport(data.ObjectTypeEnum).NodeType.Value,
                    ConvertToString(data.Status) == "D",
                    false
                    );
                boundaryPoint.X = System.Math.Min(boundaryPoint.X, node.Left);
                boundaryPoint.Y = System.Math.Min(boundaryPoint.Y, node.Top);
                if (node != null)
                {
                    node.Color = NodeColors.GetColorFromHtml(ConvertToString(data.Color));
                    node.Id = ConvertToInt(data.NodeId);
                    node.Schema = ConvertToString(data.Schema);
                    node.AreaId = System.Convert.ToInt32(data.AreaId);
                    node.TableId = System.Convert.ToInt32(data.TableId);
                    node.DatabaseType = SharedDatabaseTypeEnum.StringToType(ConvertToString(data.DatabaseType));
                    node.DatabaseClass = SharedDatabaseClassEnum.StringToType(data.DatabaseClass, true);
                    node.DatabaseName = ConvertToString(data.DatabaseName);
                    node.TableSource = UserTypeEnum.ObjectToType(ConvertToString(data.Source)).Value;
                    node.TableSubtype = SharedObjectSubtypeEnum.StringToType(node.ObjectType, ConvertToString(data.Subtype));
                    node.ShowColumnsDataTypes = erdShowTypes.GetValueOrDefault();
                    node.ShowNullable = erdShowNullable.GetValueOrDefault();
                    node.IsInArea = data.IsInArea;

                    // Titles are loaded unless a field selection is given that leaves Title out,
                    // so a null selection shows them.
                    if (otherFieldsSupport?.IsSelected(OtherFieldEnum.OtherField.Title) ?? true)
                    {
                        node.Title = ConvertToString(data.Title);
                    }
                    int? width = PrepareValue.ToInt(data.Width);
                    if (width.HasValue)
                        node.Width = width.Value;
                    // Undefined marks a node that was loaded from storage, as opposed to the
                    // Module, ConnectedWithArea and OutsideTheModule sources given to candidates.
                    node.NodeSource = ERDNodeSource.Undefined;
                    if (columns.ContainsKey(node.TableId))
                        node.SetColumns(columns[node.TableId], false, false, false, otherFieldsSupport);
                    else
                        node.SetColumns(false, false, false, otherFieldsSupport);

                    SetLinkForWithProperDatabase(setLinks, allDocumentationsData, databaseExportData, node);

                    // For each row with a relation status, the other table is recorded: an FK
                    // table when this node is the PK side, a PK table when it is the FK side. Rows
                    // with no status are skipped, since they carry no relation.
                    foreach (var relationRow in group)
                    {
                        int? fkTableId = PrepareValue.ToInt(relationRow.FkTableId);
                        int? pkTableId = PrepareValue.ToInt(relationRow.PkTableId);
                        string relationStatus = PrepareValue.ToString(relationRow.RelationStatus);
                        if (pkTableId == node.TableId && relationStatus != null)
                        {
                            node.RelationsFkTables.Add(
                                new NodeRelationContainer(fkTableId, relationStatus));
                        }
                        else if (fkTableId == node.TableId && relationStatus != null)
                        {
                            node.RelationsPkTables.Add(
                                new NodeRelationContainer(pkTableId, relationStatus));
                        }
                    }
                    Elements.AddNode(node);
                }
            }

            // Links are rebuilt from relations between nodes saved in the area, with their column
            // data fetched once for the whole area and then filtered per relation.
            Elements.ClearLinks();
            List<RelationLinkObject> relations = StaticData.UnitOfWork.Relation.GetDataBySavedNodesInArea(areaId);
            relationTableDataList = StaticData.UnitOfWork.RelationColumns.GetColumnsWithUniqueConstraintsByAreaId(areaId);

            foreach (RelationLinkObject relation in relations)
            {
                // A "USER" source marks a relation defined by a user rather than read from the
                // database; the PK and FK types are passed as strings.
                Brivitro.App.Tools.ERD.Diagram.Link link = diagram.CreateLink(
                    relation.PkTableId,
                    relation.FkTableId,
                    relation.TableRelationId,
                    relation.Source.Equals("USER"),
                    relation.PkType.ToString(),
                    relation.FkType.ToString());
                // A null link from CreateLink is skipped, which happens for example when an end
                // node is not on the diagram.
                if (link != null)
                {
                    link.Columns = relationTableDataList.Where(x =>
                        x.TableRelationId == relation.TableRelationId
                        ).ToList();
                    link.GetDataFromRelationRow(
                        relation,
                        areaId,
                        formatted,
                        forHtml,
                        otherFieldsSupport);
                    Elements.AddLink(link);
                }
            }

            // Post-its are loaded last with their stored position, layer, colour and optional
            // size; a stored width or height overrides the default only when present.
            List<ErdPostIt> postIts = StaticData.UnitOfWork.ErdPostIt.GetPostItsByAreaId(areaId);
            foreach (ErdPostIt postItRow in postIts)
            {
                Brivitro.App.Tools.ERD.Diagram.PostIt postIt = diagram.CreatePostIt(
                    ConvertToInt(postItRow.Id).Value,
                    new Point(Convert.ToInt32(postItRow.PositionX), Convert.ToInt32(postItRow.PositionY)),
                    PostItLayerEnum.IntToType(Convert.ToInt32(postItRow.PositionZ)), postItRow.Text
                    );
                boundaryPoint.X = System.Math.Min(boundaryPoint.X, postIt.Left);
                boundaryPoint.Y = System.Math.Min(boundaryPoint.Y, postIt.Top);
                if (postIt != null)
                {
                    postIt.Color = NodeColors.GetColorFromHtml(ConvertToString(postItRow.Color));
                    postIt.Id = ConvertToInt(postItRow.Id);
                    postIt.AreaId = System.Convert.ToInt32(postItRow.AreaId);
                    int? width = PrepareValue.ToInt(postItRow.Width);
                    int? height = PrepareValue.ToInt(postItRow.Height);
                    if (width.HasValue)
                        postIt.Width = width.Value;
                    if (height.HasValue)
                        postIt.Height = height.Value;
                }
                Elements.AddPostIt(postIt);
            }
        }

        /// <summary>
        /// Applies changed table metadata to the first diagram node with this table id, and drops
        /// columns whose ColumnId matches an id in columnsToRemove. Nothing happens if the table
        /// has no node.
        /// </summary>
        public void UpdateNodeById(int tableId, string schema, string name, string title, SharedObjectSubtypeEnum.ObjectSubtype subtype, UserTypeEnum.UserType source, List<Brivitro.App.Classes.Synchronize.ColumnRow> columnsToRemove)
        {
            var node = Elements.Nodes.FirstOrDefault(x => x.TableId == tableId);
            if (node != null)
            {
                node.Schema = schema;
                node.Label = name;
                node.Title = title;
                node.TableSubtype = subtype;
                node.TableSource = source;

                if (columnsToRemove?.Any() == true)
                {
                    // The matching columns are copied into a list first, so removing them does not
                    // change the collection being enumerated.
                    var nodeColumnsToRemove = node.Columns?.Where(x => columnsToRemove.Any(c => c.Id == x.ColumnId))?.ToList();
                    if (nodeColumnsToRemove != null)
                    {
                        foreach (var column in nodeColumnsToRemove)
                        {
                            node.Columns.Remove(column);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// With refresh, returns the smallest Left and Top over all rectangular objects and caches
        /// the result. With refresh but no nodes, returns (0,0) and leaves the cache unchanged.
        /// Without refresh, returns the cached value.
        /// </summary>
        public Point GetMinimalDiagramPoint(bool refreshMinimalDiagramPoint)
        {
            if (refreshMinimalDiagramPoint)
            {
                if (Elements.HasAnyNodes)
                {
                    var minimalDiagramPoint = new Point(int.MaxValue, int.MaxValue);
                    foreach (var item in Elements.RectangularObjects)
                    {
                        minimalDiagramPoint.X = Math.Min(minimalDiagramPoint.X, item.Left);
                        minimalDiagramPoint.Y = Math.Min(minimalDiagramPoint.Y, item.Top);
                    }
                    LastMinimalDiagramPoint = minimalDiagramPoint;
                    return LastMinimalDiagramPoint;
                }
                return new Point();
            }
            else
            {
                return LastMinimalDiagramPoint;
            }
        }

        public Point NormalizeNodesPositions(bool refreshMinimalDiagramPoint)
        {
            return NormalizeNodesPositions(GetMinimalDiagramPoint(refreshMinimalDiagramPoint));
        }

        /// <summary>
        /// Shifts every rectangular object by margins derived from the top-left point and then
        /// recalculates link arrows, so the arrows follow the moved nodes. normalizeNegativeOnly
        /// limits the shift to layouts with a negative corner, and then only along axes whose
        /// margin is negative. Returns the margins whether or not anything moved.
        /// </summary>
        public Point NormalizeNodesPositions(Point minimalDiagramPoint, bool normalizeNegativeOnly = false)
        {
            int margin;
            // The sign of each coordinate picks which GetEntireGridCellsSize variant rounds it
            // into a margin.
            if (minimalDiagramPoint.X >= 0)
            {
                margin = DiagramControl.GetEntireGridCellsSize(minimalDiagramPoint.X);
            }
            else
            {
                margin = DiagramControl.GetEntireGridCellsSize(minimalDiagramPoint.X, false);
            }

            int vMargin;
            if (minimalDiagramPoint.Y >= 0)
            {
                vMargin = DiagramControl.GetEntireGridCellsSize(minimalDiagramPoint.Y);
            }
            else
            {
                vMargin = DiagramControl.GetEntireGridCellsSize(minimalDiagramPoint.Y, false);
            }

            if (!normalizeNegativeOnly || (minimalDiagramPoint.X < 0 || minimalDiagramPoint.Y < 0))
            {
                foreach (var item in Elements.RectangularObjects)
                {
                    var newPosition = new Point()
                    {
                        X = !normalizeNegativeOnly || margin < 0 ? item.Position.X - margin : item.Position.X,
                        Y = !normalizeNegativeOnly || vMargin < 0 ? item.Position.Y - vMargin : item.Position.Y
                    };
                    item.Position = newPosition;
                }

                // Arrow positions depend on both end nodes, so they are recalculated only after
                // every object has moved.
                foreach (var link in Elements.Links)
                {
                    link.FromNodeArrow.RecalculatePosition(link.FromNode, link.ToNode);
                    link.ToNodeArrow.RecalculatePosition(link.FromNode, link.ToNode);
                }
            }

            return new Point(margin, vMargin);
        }

        /// <summary>
        /// Adds one candidate from IgnoredNodes at the start point, with no control position
        /// correction; calculatePositon decides whether a free spot is searched.
        /// </summary>
        internal Box AddIgnoredNode(int node, LinkStyleEnum.LinkStyle style, bool showColumnTypes, bool calculatePositon, bool showColumnNullable)
        {
            var aSpan = new[] { node };
            return AddIgnoredNodes(aSpan.ToList(), GetStartPoint(), false, style, showColumnTypes, calculatePositon, showColumnNullable);
        }

        internal Box AddOtherAreaNode(int node, LinkStyleEnum.LinkStyle style, bool showColumnTypes, bool calculatePositon, bool showColumnNullable)
        {
            var aSpan = new[] { node };
            return AddOtherAreaNodes(aSpan.ToList(), GetStartPoint(), false, style, showColumnTypes, calculatePositon, showColumnNullable);
        }

        internal Box AddOutsideAreaNode(int node, LinkStyleEnum.LinkStyle style, bool showColumnTypes, bool calculatePositon, bool showColumnNullable)
        {
            var aSpan = new[] { node };
            return AddOutsideAreaNodes(aSpan.ToList(), GetStartPoint(), false, style, showColumnTypes, calculatePositon, showColumnNullable);
        }

        /// <summary>
        /// Returns how many of the requested objects to add. Returns 0 if the user declines or the
        /// 500 limit is already reached. Example: with 495 nodes and 10 requested, 5 remain, and
        /// the user is asked whether to add the first 5. With room for all, up to 10 objects are
        /// added silently, and more need a Yes.
        /// </summary>
        public int RemainingERDObjectsToAdd(int newObjectsCount, Form owner = null)
        {
            int numberToAdd = GetRemainingERDObjectsToAdd(newObjectsCount);
            if (numberToAdd < 1)
            {
                GeneralMessageBoxesHandling.Show($"You can add up to {maxErdNodes} objects to ERD. Limit exceeded.",
                    "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning, owner: owner);
                return 0;
            }
            if (numberToAdd == newObjectsCount)
            {
                if (newObjectsCount <= addingNodesQuestionThreshold)
                {
                    return numberToAdd;
                }
                var addQuestion = GeneralMessageBoxesHandling.Show($"Are you sure you want to add <b>{numberToAdd} new objects</b>?",
                    "Add objects", MessageBoxButtons.YesNo, MessageBoxIcon.Question, owner: owner);
                if (!(addQuestion?.DialogResult == DialogResult.Yes))
                {
                    return 0;
                }
                return numberToAdd;
            }
            else
            {
                var addQuestion = GeneralMessageBoxesHandling.Show($"You can add up to {maxErdNodes} objects to ERD. Do you want to add only {numberToAdd} first of your list?",
                    "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, owner: owner);
                if (addQuestion?.DialogResult == DialogResult.Yes)
                {
                    return numberToAdd;
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Caps additions at the room left under maxErdNodes. Example: 490 existing nodes plus 20
        /// requested gives 10; 480 plus 20 gives 20. A diagram already at or over the limit gives 0
        /// or less.
        /// </summary>
        private int GetRemainingERDObjectsToAdd(int newObjectsCount)
        {
            int currentCount = Elements.NodesCount;
            if (currentCount + newObjectsCount > maxErdNodes)
            {
                return maxErdNodes - currentCount;
            }
            else
            {
                return newObjectsCount;
            }
        }

        /// <summary>
        /// Needs a control. The search starts at startPoint and moves right in 50 px steps across
        /// the visible width, then down 50 px per row until maxControlSize. It returns the first
        /// point whose padded area touches no object, or (0,0) if none is free. Example: start
        /// (40,60) and maxWidth 500 try x = 40, 90 … 340 at y = 60, then the same x values at y =
        /// 110.
        /// </summary>
        public Point GetNewNodePoint(Point startPoint, bool calculatePositon)
        {
            if (!calculatePositon)
                return startPoint;

            // nodes choosed per column and row
            int rowStartX;
            int columnStartY = startPoint.Y;
            // The row width is the wider of the parent control and the last diagram box, less 25
            // px.
            int maxWidth = Math.Max(control.Parent.Width, control.diagram.LastDiagramBox.Width) - 25;
            int columnStartX = startPoint.X;

            // vertical moving in ERD
            while (columnStartY + 19 < DiagramControl.maxControlSize)
            {
                rowStartX = columnStartX;
                // The test is true only when the row is too narrow for the inner loop to run, so
                // the start column is still checked once on such rows.
                if (rowStartX == columnStartX && rowStartX + 110 >= maxWidth)
                {
                    if(IsNodePositionEmpty(rowStartX, columnStartY))
                    {
                        return new Point(rowStartX, columnStartY);
                    }
                }
                
                // horizontal moving in ERD
                while (rowStartX + 110 < maxWidth)
                {
                    if (IsNodePositionEmpty(rowStartX, columnStartY))
                        return new Point(rowStartX, columnStartY);
                    rowStartX += 50;
                }
                columnStartY += 50;
            }
            return new Point(0, 0);
        }

        /// <summary>
        /// Subtracts the grid remainders from the control's start point to get an offset, and turns
        /// the node width and height into grid-sized offsets. If less than 25 px would remain
        /// before the node, 50 px is added on that axis.
        /// </summary>
        public Point GetStartPoint()
        {
            int extraWidth = control.StartPoint.X - DiagramControl.GetDiagramGridReminder(control.GridStartPoint.X);
            int startY = control.StartPoint.Y - DiagramControl.GetDiagramGridReminder(control.GridStartPoint.Y);

            const int nodeWidth = 110;
            const int nodeHeight = 19;

            var x = DiagramControl.GetEntireGridCellsSize(nodeWidth, false) - extraWidth;
            var y = DiagramControl.GetEntireGridCellsSize(nodeHeight, false) - startY;

            //If there is not enough space - add two grid cells
            if (control.StartPoint.X + x - nodeWidth < 25)
            {
                x += 50;
            }
            if (control.StartPoint.Y + y - nodeHeight < 25)
            {
                y += 50;
            }

            return new Point(x, y);
        }
        /// <summary>
        /// Builds a rectangle centred on (x,y) that is twice a node's size plus 100 px padding on
        /// every side. Example: x = 100, y = 100 gives a rectangle at (-110,-19) of size 420×238.
        /// The position counts as empty only if no rectangular object intersects it.
        /// </summary>
        private bool IsNodePositionEmpty(int x, int y)
        {
            //small border for new node
            var newNodeBoundaries = new Rectangle(x - 110 - defaultNodesSpace,
                y - 19 - defaultNodesSpace,
                110 * 2 + 2 * defaultNodesSpace,
                19 * 2 + 2 * defaultNodesSpace);

            // check if node border is not crossing newNodeBoundaries Rectangle
            foreach (var node in Elements.RectangularObjects)
            {
                if (node.Intersects(newNodeBoundaries))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Adds chosen candidates from the full IgnoredNodes list, so the added nodes are removed
        /// from that list. Then draws the area's relations that join them to nodes on the diagram.
        /// Returns null for an empty id list.
        /// </summary>
        internal Box AddIgnoredNodes(List<int> tablesIDsToAdd, Point p, bool setDiagramControlValidPosition, LinkStyleEnum.LinkStyle? linkStyle, bool showColumnTypes, bool calculatePosition, bool showColumnNullable)
        {
            if (tablesIDsToAdd.Count == 0)
                return null;

            var box = AddNodes(tablesIDsToAdd, IgnoredNodes, p, setDiagramControlValidPosition, showColumnTypes, calculatePosition, showColumnNullable);
            var relations = StaticData.UnitOfWork.Relation.GetDataByArea(areaId);
            AddRelations(tablesIDsToAdd, relations, linkStyle);
            return box;
        }

        internal Box AddOtherAreaNodes(List<int> tablesIDsToAdd, Point p, bool setDiagramControlValidPosition, LinkStyleEnum.LinkStyle? linkStyle, bool showColumnTypes, bool calculatePosition, bool showColumnNullable, bool addToArea = false)
        {
            if (tablesIDsToAdd.Count == 0)
                return null;

            // The filtered list is a copy, so the nodes taken from it stay in IgnoredNodes; only
            // candidates from the ConnectedWithArea step are considered.
            var box = AddNodes(tablesIDsToAdd, IgnoredNodes.Where(x => x.NodeSource == ERDNodeSource.ConnectedWithArea).ToList(), p, setDiagramControlValidPosition, showColumnTypes, calculatePosition, showColumnNullable, addToArea);
            var relations = StaticData.UnitOfWork.Relation.GetDataByRelationsWithOtherArea(areaId);

            AddRelations(tablesIDsToAdd, relations, linkStyle);
            return box;
        }

        internal Box AddOutsideAreaNodes(List<int> tablesIDsToAdd, Point p, bool setDiagramControlValidPosition, LinkStyleEnum.LinkStyle? linkStyle, bool showColumnTypes, bool calculatePosition, bool showColumnNullable, bool addToArea = false)
        {
            if (!tablesIDsToAdd.Any())
                return null;

            // Considers only candidates from the outside step, and joins them through the area's
            // relations with other areas.
            var box = AddNodes(tablesIDsToAdd, IgnoredNodes.Where(x => x.NodeSource == ERDNodeSource.OutsideTheModule).ToList(), p, setDiagramControlValidPosition, showColumnTypes, calculatePosition, showColumnNullable, addToArea);
            var relations = StaticData.UnitOfWork.Relation.GetDataByRelationsWithOtherArea(areaId);

            AddRelations(tablesIDsToAdd, relations, linkStyle);
            return box;
        }

        /// <summary>
        /// For each id with a matching candidate, builds a fresh diagram node copied from the
        /// candidate. Ids without a candidate are skipped. Each new node also leaves DeletedNodes.
        /// Above 10 ids, the area's columns are prefetched in one query. The returned box spans
        /// every node created, including one whose key is already on the diagram.
        /// </summary>
        private Box AddNodes(List<int> tablesIDsToAdd, List<Brivitro.App.Tools.ERD.Diagram.Node> targetList, Point p, bool setDiagramControlValidPosition, bool showColumnTypes, bool calculatePosition, bool showColumnNullable, bool addToArea = false)
        {
            var box = new Box();
            var areaErdColumns = new System.Collections.Generic.Dictionary<int, List<ErdNodeColumnObject>>();
            if (tablesIDsToAdd.Count > 10)
            {
                areaErdColumns = StaticData.UnitOfWork.ErdNodeColumn.GetAllErdColumns(this.areaId).GroupBy(x => x.TableId).ToDictionary(x => x.Key, x => x.ToList());
            }

            tablesIDsToAdd.ForEach(x =>
            {
                var node = targetList.FirstOrDefault(y => y.TableId == x);
                if (node != null)
                {
                    // Re-adding a node that was deleted in this session takes it out of the
                    // deletion list, so it is not deleted again when changes are applied.
                    DeletedNodes.Remove(node);
                    targetList.Remove(node);

                    var newNode = diagram.CreateNode(node.DatabaseId,
                        node.IsMultipleSchemasDatabase,
                        node.DatabaseShowSchema,
                        node.DatabaseShowSchemaOverride,
                        node.Key, node.Label, node.Position, node.Type, node.Deleted, true);
                    if (newNode != null)
                    {
                        newNode.Color = node.Color;
                        newNode.Id = node.Id;
                        newNode.Schema = node.Schema;
                        newNode.AreaId = node.AreaId;
                        newNode.TableId = node.TableId;
                        newNode.DatabaseId = node.DatabaseId;
                        newNode.DatabaseType = node.DatabaseType;
                        newNode.DatabaseClass = node.DatabaseClass;
                        newNode.DatabaseName = node.DatabaseName;
                        newNode.Href = node.Href;
                        newNode.Title = node.Title;
                        newNode.Width = node.Width;
                        newNode.IsTableAddedToDatabase = node.IsTableAddedToDatabase;

                        if (areaErdColumns.ContainsKey(newNode.TableId))
                            newNode.SetColumns(areaErdColumns[newNode.TableId], true, true, true);
                        else
                            newNode.SetColumns(true, true, true);
                        newNode.ShowColumnsDataTypes = showColumnTypes;
                        newNode.ShowNullable = showColumnNullable;
                        newNode.Position = node.Position;
                        newNode.TableSource = node.TableSource;
                        newNode.TableSubtype = node.TableSubtype;
                        // addToArea can only set membership and never clears it, so a candidate
                        // already in the area stays there.
                        newNode.IsInArea = addToArea || node.IsInArea;
                        if (control != null)
                        {
                            // A free-spot search is forced for more than one id, so several nodes
                            // never stack at p; a single id uses p as given unless
                            // calculatePosition is set. The node is added to Elements inside the
                            // loop, before the next id's position is searched.
                            var position = GetNewNodePoint(p,
                                calculatePosition || tablesIDsToAdd == null || tablesIDsToAdd.Count != 1);
                            newNode.Position = control.ToLocal(position.X, position.Y);
                            if (setDiagramControlValidPosition)
                            {
                                newNode.UpdatePosition(newNode.Position, diagram.LastDiagramBox);
                            }

                        }
                        // Keeps one node per key, so adding a table already on the diagram creates
                        // no duplicate.
                        if (!Elements.Nodes.Select(y=>y.Key).Contains(newNode.Key))
                        {
                            Elements.AddNode(newNode);
                        }
                        box.UpdateMinMax(newNode);
                    }
                }
            });
            return box;
        }

        /// <summary>
        /// Records relation ends on the new nodes, and then creates links for relations that have
        /// one end among the added ids and the other end on the diagram. existingIDs is read after
        /// the nodes are added, so two tables added together are linked as well. The column data
        /// for all matching relations is fetched in one query.
        /// </summary>
        private void AddRelations(List<int> tablesIDsToAdd, List<Brivitro.Model.Data.Erd.RelationLinkObject> relations, LinkStyleEnum.LinkStyle? linkStyle)
        {
            SetRelations(tablesIDsToAdd, relations);

            var existingIDs = Elements.Nodes.Select(x => x.Key).ToHashSet();

            var addedTableRelations = relations.Where(x =>
              (tablesIDsToAdd.Contains(x.PkTableId) && existingIDs.Contains(x.FkTableId))
              || (tablesIDsToAdd.Contains(x.FkTableId) && existingIDs.Contains(x.PkTableId))
              );

            if (!addedTableRelations.Any())
            {
                return;
            }
            var tableRelationIDs = addedTableRelations.Select(x => x.TableRelationId);
            var relationTableDataList = StaticData.UnitOfWork.RelationColumns.GetColumnsWithUniqueConstraintsByRelationId(tableRelationIDs);

            foreach (RelationLinkObject relation in addedTableRelations)
            {
                Brivitro.App.Tools.ERD.Diagram.Link link = diagram.CreateLink(
                    relation.PkTableId,
                    relation.FkTableId,
                    relation.TableRelationId,
                    relation.Source.Equals("USER"),
                    relation.PkType.ToString(),
                    relation.FkType.ToString());

                if (link != null)
                {
                    link.Columns = relationTableDataList.Where(x =>
                        x.TableRelationId == relation.TableRelationId
                        ).ToList();
                    link.GetDataFromRelationRow(
                        relation,
                        areaId);
                    link.LinkStyle = linkStyle;
                    Elements.AddLink(link);
                }
            }
        }
        /// <summary>
        /// The new post-it belongs to this manager's area and is marked as being added, and it is
        /// placed on the front layer by default.
        /// </summary>
        public PostIt AddPostIt(int key, Point position, string text, PostItLayerEnum.PostItLayer layer = PostItLayerEnum.PostItLayer.Front)
        {
            var temp = diagram.CreatePostIt(key, position, layer, text);
            temp.AreaId = areaId;
            temp.IsInAddingMode = true;
            Elements.AddPostIt(temp);
            return temp;
        }
        /// <summary>
        /// For every relation touching a node being added, the table at the other end is recorded
        /// with the relation status, unless that table is already listed.
        /// </summary>
        public void SetRelations(List<int> tablesIDsToAdd, List<Brivitro.Model.Data.Erd.RelationLinkObject> relations)
        {
            foreach (RelationLinkObject relation in relations)
            {
                foreach (Node node in this.Elements.Nodes.Where(x => tablesIDsToAdd.Contains(x.TableId)))
                {
                    if (relation.PkTableId == node.TableId)
                    {
                        if (!node.RelationsFkTables.Any(x => x.TableId == relation.FkTableId))
                        {
                            node.RelationsFkTables.Add(
                                new NodeRelationContainer(relation.FkTableId, relation.Status));
                        }
                    }
                    else if (relation.FkTableId == node.TableId)
                    {
                        if (!node.RelationsFkTables.Any(x => x.TableId == relation.PkTableId))
                        {
                            node.RelationsFkTables.Add(
                                new NodeRelationContainer(relation.PkTableId, relation.Status));
                        } 
                    }
                }
            }
        }

        /// <summary>
        /// Marks as related each node joined to the selected node by an active relation, meaning
        /// status "A", on either side. The selected node's RelatedNodes is rebuilt, and
        /// IsRelatedToSelected is set on both ends. Flags on nodes that are not related are not
        /// cleared here. A null selection does nothing.
        /// </summary>
        public static void SetRelatedTables(Brivitro.App.Tools.ERD.Diagram.Node selectedNode, IEnumerable<Brivitro.App.Tools.ERD.Diagram.Node> allNodes)
        {
            if (selectedNode == null)
                return;

            selectedNode.RelatedNodes.Clear();
            foreach (Brivitro.App.Tools.ERD.Diagram.Node node in allNodes)
            {
                if ((selectedNode.RelationsPkTables?.Any(x => x.TableId == node.TableId && x.RelationStatus.Equals("A")) != true)
                    && (selectedNode.RelationsFkTables?.Any(x => x.TableId == node.TableId && x.RelationStatus.Equals("A")) != true))
                {
                    continue;
                }
                node.IsRelatedToSelected = true;
                selectedNode.IsRelatedToSelected = true;

                selectedNode.RelatedNodes.Add(node);
            }
        }

        /// <summary>
        /// Full reload: in interactive mode, every node is first selected and deleted on the
        /// control and the domain is updated. LoadData then rebuilds the diagram. Candidates are
        /// reloaded synchronously only when asked and when there is no database export data, after
        /// any async reload still running is cancelled.
        /// </summary>
        internal void Reload(
            int domainId, 
            int areaId, 
            bool? erdShowTypes, 
            LinkStyleEnum.LinkStyle linkStyle, 
            List<ExportDataWithDatabaseRow> allDocumentationsData, 
            ExportDataWithDatabaseRow databaseExportData, 
            bool notDeletedOnly, 
            bool setLinks, 
            bool formatted, 
            bool forHtml, 
            OtherFieldsSupport otherFieldsSupport,
            bool? erdShowNullable, bool shouldReloadNodeObjects = true)
        {
            if (control != null)
            {
                control.SelectAllNodes();
                control.DeleteSelectedNodes(false);
                control.CurrentDomainId = domainId;
            }
            LoadData(domainId, areaId, erdShowTypes, linkStyle, allDocumentationsData, databaseExportData, notDeletedOnly, setLinks, formatted, forHtml, otherFieldsSupport, erdShowNullable);

            if (shouldReloadNodeObjects && databaseExportData == null)
            {
                if (!reloadCancellationTokenSource.IsCancellationRequested)
                {
                    reloadCancellationTokenSource.Cancel();
                }
                ReloadNodeObjects(null, allDocumentationsData, databaseExportData, setLinks);
            }
        }

    }
}
