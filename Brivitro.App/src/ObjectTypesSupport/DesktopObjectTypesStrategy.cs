/*
 * Builds the desktop app's table of object-type handlers by adding one support object per
 * SharedObjectTypeEnum value to the inherited ObjectTypes collection. The constructor hands false
 * to the base constructor and then calls InitializeObjectTypesSupport, so the table is filled
 * before the constructor returns. The method makes 65 Add calls, each with a distinct enum key and
 * a new handler instance. Handlers are therefore not shared between keys. The mapping exists only
 * here: an enum value with no line below gets no entry in ObjectTypes.
 */
using Brivitro.App.ObjectTypesSupport.ObjectTypes;
using Brivitro.Shared.Enums;
using Brivitro.Shared.ObjectTypesSupport;

namespace Brivitro.App.ObjectTypesSupport
{
	/// <summary>
	/// Inherits the ObjectTypes collection and all behaviour other than registration from
	/// DefaultObjectTypesStrategy; this subclass only chooses which handlers exist for the desktop
	/// build.
	/// </summary>
	public class DesktopObjectTypesStrategy : DefaultObjectTypesStrategy
	{
		/// <summary>
		/// The base constructor runs before this body, so anything it sets up exists before the Add
		/// calls. Registration then happens inside the constructor, so callers never see an empty
		/// strategy.
		/// </summary>
		public DesktopObjectTypesStrategy() : base(false)
		{
			InitializeObjectTypesSupport();
		}

		/// <summary>
		/// Public and overridable, but nothing here guards against a repeat call: calling it again
		/// would Add every one of the 65 keys a second time. How that behaves depends on the
		/// inherited collection's Add.
		/// </summary>
		public override void InitializeObjectTypesSupport()
		{
			// Keys are enum values and handlers are created with new on each Add, so every key
			// gets its own instance. Replacing a handler means changing only its line.
			ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.Database, new DatabaseObjectTypeSupport());
			ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.Function, new FunctionObjectTypeSupport());
			ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.Procedure, new ProcedureObjectTypeSupport());
			ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.Table, new TableObjectTypeSupport());
			ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.View, new ViewObjectTypeSupport());
			ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.Structure, new StructureObjectTypeSupport());
			ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.Column, new ColumnObjectTypeSupport());
			ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.Module, new ModuleObjectTypeSupport());
			ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.Area, new AreaObjectTypeSupport());

			ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.FolderForDatabase, new FolderDatabaseObjectTypeSupport());
			ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.FolderDomains, new FolderDomainsObjectTypeSupport());
			ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.FolderGlossaries, new FolderGlossariesObjectTypeSupport());
			ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.FolderSources, new FolderSourcesObjectTypeSupport());
			// Tables is a key separate from Table, and Terms is separate from Term. Each plural
			// key has its own handler class, so changing one does not carry over to the other.
			ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.Tables, new TablesObjectTypeSupport());
			ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.Terms, new TermsObjectTypeSupport());
			ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.GlossaryTermType, new GlossaryTermTypeObjectTypeSupport());
			ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.Trigger, new TriggerObjectTypeSupport());
			ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.Parameter, new ParameterObjectTypeSupport());
			ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.Relation, new RelationObjectTypeSupport());
			ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.Key, new KeyObjectTypeSupport());
			ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.ColumnPK, new ColumnPKObjectTypeSupport());
			ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.UnresolvedEntity, new UnresolvedEntityObjectTypeSupport());
			ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.Dependency, new DependencyObjectTypeSupport());

			ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.Script, new ScriptObjectTypeSupport());
			ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.Schema, new SchemaObjectTypeSupport());

			ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.Glossary, new GlossaryObjectTypeSupport());
			ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.Term, new TermObjectTypeSupport());
			ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.TermRelationship, new TermRelationshipObjectTypeSupport());
			ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.DataLink, new DataLinkObjectTypeSupport());
			// The link between key and class comes from this call, not from matching names: ERD
			// maps to ErdObjectTypeSupport, and Api further down maps to APIObjectTypeSupport.
			ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.ERD, new ErdObjectTypeSupport());
			ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.Repository, new RepositoryObjectTypeSupport());

			ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.SqlQuery, new SqlQueryObjectTypeSupport());
			ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.Report, new ReportObjectTypeSupport());
			ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.Dataset, new DatasetObjectTypeSupport());

			ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.Lookup, new LookupObjectTypeSupport());
			ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.LookupValue, new LookupValueObjectTypeSupport());

			ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.Domain, new DomainObjectTypeSupport());
			ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.GraphNode, new GraphNodeObjectTypeSupport());
			ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.GraphEdge, new GraphEdgeObjectTypeSupport());
			ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.SearchIndex, new SearchIndexObjectTypeSupport());
			ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.Cube, new CubeObjectTypeSupport());
			ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.Dimension, new DimensionObjectTypeSupport());

			ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.Entity, new EntityObjectTypeSupport());
			ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.Topic, new TopicObjectTypeSupport());
			ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.DataType, new DataTypeObjectTypeSupport());
			ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.Sequence, new SequenceObjectTypeSupport());

			ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.AppList, new AppListObjectTypeSupport());
			ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.Form, new FormObjectTypeSupport());
			ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.Source, new SourceObjectTypeSupport());
			ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.Destination, new DestinationObjectTypeSupport());

			ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.SqlScript, new SqlScriptObjectTypeSupport());
			ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.Package, new PackageObjectTypeSupport());
			ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.ETLProgram, new ETLProgramObjectTypeSupport());
			ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.Program, new ProgramObjectTypeSupport());
			ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.Api, new APIObjectTypeSupport());
			ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.Job, new JobObjectTypeSupport());

			ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.Dashboard, new DashboardObjectTypeSupport());

			ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.Visualization, new VisualizationObjectTypeSupport());
			ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.LinkedSource, new LinkedSourceObjectTypeSupport());
			ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.ColumnDataFlow, new ColumnDataFlowObjectTypeSupport());

			ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.DataChangeTracking, new DataChangeTrackingObjectTypeSupport());

			ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.DashboardVisualization, new DashboardVisualizationObjectTypeSupport());
			ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.DashboardDataset, new DashboardDatasetObjectTypeSupport());
			ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.PortalDashboard, new PortalDashboardObjectTypeSupport());

			// Reporting is a key distinct from Report and has its own handler. Adding a new enum
			// value means appending a line like this one.
			ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.Reporting, new ReportingObjectTypeSupport());
		}
	}
}
