/*
 * Hands out data-access repositories that all work on one Entity Framework Core DbContext held by
 * an injected manager, and saves, discards or disposes that context's tracked changes as a single
 * unit. The constructor may first switch the manager to the connection string held in
 * App.StaticData, then sets a command timeout and stores the mapper that some repositories need.
 * Each repository property builds its repository on first read from the DbContext and mapper
 * current at that moment, and returns that same object afterwards. ChangeConnection reconnects
 * through the manager and clears only the caches behind CustomField and Classificator, so every
 * other cached repository is kept as built. Save and SaveAsync write pending changes and then
 * empty the change tracker, while RejectChanges only empties it.
 */
using AutoMapper;
using Brivitro.App.Data.MetadataServer.Repositories;
using Brivitro.App.Data.MetadataServer.Repositories.InterfaceTables;
using Brivitro.App.Data.MetadataServer.Repositories.ReportsUsage;
using Brivitro.App.Data.MetadataServer.Repositories.Scheduler;
using Brivitro.App.Data.MetadataServer.Repositories.StewardHub;
using Brivitro.App.DataRepository;
using Brivitro.Data.DataAccess.LocalDatabase.Repositories;
using Brivitro.Data.Tools;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.App.Data.MetadataServer
{
    /// <summary>
    /// Gives out one repository per kind for the lifetime of this instance, created on first access
    /// and then reused. All of them share the manager's DbContext, so a single Save or SaveAsync
    /// commits the changes made through any of them together.
    /// </summary>
    public class UnitOfWork : IUnitOfWork
    {
        /// <summary>
        /// Being readonly, the manager is fixed for this instance's life; only the context it holds
        /// can change. ChangeConnection calls it with no null check, so reconnecting needs a
        /// manager, while every other use goes through the null-conditional DbContext property.
        /// Being internal, it is also reachable from other code in the same assembly.
        /// </summary>
        internal readonly IRepositoryDbContextManager repositoryDbContextManager;
        /// <summary>
        /// Assigned as the constructor's final statement and never reassigned. Every repository
        /// that takes a mapper gets this same instance, and a null mapper given to the constructor
        /// reaches those repositories as null.
        /// </summary>
        private readonly IMapper mapper;

        /// <summary>
        /// Every read goes to the manager, so it reflects the context after a Reconnect. It is null
        /// when no manager was supplied, and the repository getters would then pass null on to the
        /// constructors.
        /// </summary>
        public RepositoryDbContext DbContext => repositoryDbContextManager?.DbContext;
        /// <summary>
        /// Stays null until Database is first read. ReloadClasses leaves it alone, so once built it
        /// is the object returned for the rest of this instance's life.
        /// </summary>
        private IDatabaseRepository database;
        public IDatabaseRepository Database
        {
            get
            {
                // Lazy creation without locking: two threads reading this property at the same
                // time can each build a repository, and the last assignment wins. The same holds
                // for every getter in this class.
                if (database == null)
                {
                    // The repository captures the DbContext current at first access. A later
                    // ChangeConnection does not replace it here, because ReloadClasses does not
                    // reset this field.
                    database = new DatabaseRepository(DbContext, mapper);
                }

                return database;
            }
        }
        /// <summary>
        /// Every read after the first returns the same object, so all callers of Glossary on this
        /// instance share one repository and whatever state it keeps.
        /// </summary>
        private IGlossaryRepository glossary;
        public IGlossaryRepository Glossary
        {
            get
            {
                if (glossary == null)
                {
                    // Like every mapper-taking repository, this one receives the mapper field as
                    // it stands at first access. Construction has finished by then, so the field
                    // is already assigned.
                    glossary = new GlossaryRepository(DbContext, mapper);
                }

                return glossary;
            }
        }

        /// <summary>
        /// Built from the context alone, so unlike Glossary it does not depend on the mapper at
        /// all.
        /// </summary>
        private IGlossaryMappingsRepository glossaryMappings;
        public IGlossaryMappingsRepository GlossaryMappings
        {
            get
            {
                if (glossaryMappings == null)
                {
                    glossaryMappings = new GlossaryMappingsRepository(DbContext);
                }

                return glossaryMappings;
            }
        }

        /// <summary>
        /// Built with the mapper as well as the context. Two reads of Term give the same object, so
        /// comparing the two references yields true.
        /// </summary>
        private ITermRepository term;
        public ITermRepository Term
        {
            get
            {
                if (term == null)
                {
                    term = new TermRepository(DbContext, mapper);
                }

                return term;
            }
        }

        /// <summary>
        /// If this is first read while DbContext is null, the repository receives null and stays
        /// cached, because the getter rebuilds only when the field itself is null.
        /// </summary>
        private IGlossaryTermTypesRepository glossaryTermTypes;
        public IGlossaryTermTypesRepository GlossaryTermTypes
        {
            get
            {
                if (glossaryTermTypes == null)
                {
                    glossaryTermTypes = new GlossaryTermTypesRepository(DbContext);
                }

                return glossaryTermTypes;
            }
        }

        /// <summary>
        /// Should the repository constructor throw, the assignment never happens and the field
        /// stays null, so the next read of TermRelationship tries to build it again.
        /// </summary>
        private ITermRelationshipRepository termRelationship;
        public ITermRelationshipRepository TermRelationship
        {
            get
            {
                if (termRelationship == null)
                {
                    termRelationship = new TermRelationshipRepository(DbContext);
                }

                return termRelationship;
            }
        }

        /// <summary>
        /// Column, ColumnProfile, TablesStats and Triggers are built with the mapper, while the
        /// related ColumnValues, ColumnsProfilingHistory and TriggersChanges are built from the
        /// context only.
        /// </summary>
        private IColumnsRepository column;
        public IColumnsRepository Column
        {
            get
            {
                if (column == null)
                {
                    column = new ColumnsRepository(DbContext, mapper);
                }

                return column;
            }
        }

        private ICustomConnectorDB customConnector;
        /// <summary>
        /// The field is private and the property has only a getter, so code outside this class
        /// cannot swap the cached instance; reading the property is the only way it gets created.
        /// </summary>
        public ICustomConnectorDB CustomConnector
        {
            get
            {
                if (customConnector == null)
                {
                    customConnector = new CustomConnectorDB(DbContext);
                }

                return customConnector;
            }
        }

        /// <summary>
        /// Table, Relation, RelationColumns, Dependency, Constraint and ConstraintColumn are
        /// context-only repositories on the shared context, so whatever they stage there is written
        /// together by one Save.
        /// </summary>
        private ITableDB table;
        public ITableDB Table
        {
            get
            {
                if (table == null)
                {
                    table = new TableDB(DbContext);
                }

                return table;
            }
        }

        /// <summary>
        /// The class keeps no disposed flag, so reads after Dispose still return cached
        /// repositories or build new ones on whatever context the manager then reports.
        /// </summary>
        private IRelationsDB relation;
        public IRelationsDB Relation
        {
            get
            {
                if (relation == null)
                {
                    relation = new RelationsDB(DbContext);
                }

                return relation;
            }
        }
        /// <summary>
        /// Built independently of Relation; the two receive the same context object only if both
        /// are first read while the manager holds the same one.
        /// </summary>
        private IRelationColumnDB relationColumns;
        public IRelationColumnDB RelationColumns
        {
            get
            {
                if (relationColumns == null)
                {
                    relationColumns = new RelationColumnDB(DbContext);
                }

                return relationColumns;
            }
        }
        /// <summary>
        /// After RejectChanges this cached repository stays in place and remains usable; only the
        /// entities tracked by the context are dropped.
        /// </summary>
        private IDependenciesDB dependency;
        public IDependenciesDB Dependency
        {
            get
            {
                if (dependency == null)
                {
                    dependency = new DependenciesDB(DbContext);
                }

                return dependency;
            }
        }
        /// <summary>
        /// Command timeouts live on the context, not here, so a later SetTimeout also governs
        /// commands this repository issues, provided it still holds the context the manager now
        /// reports.
        /// </summary>
        private IDataProcessesDB dataProcess;
        public IDataProcessesDB DataProcess
        {
            get
            {
                if (dataProcess == null)
                {
                    dataProcess = new DataProcessesDB(DbContext);
                }

                return dataProcess;
            }
        }
        /// <summary>
        /// Procedure and Parameter are cached on separate fields, so reading one never builds the
        /// other.
        /// </summary>
        private IProcedureDB procedure;
        public IProcedureDB Procedure
        {
            get
            {
                if (procedure == null)
                {
                    procedure = new ProcedureDB(DbContext);
                }

                return procedure;
            }
        }
        private IParameterDB parameter;
        public IParameterDB Parameter
        {
            get
            {
                if (parameter == null)
                {
                    parameter = new ParameterDB(DbContext);
                }

                return parameter;
            }
        }
        /// <summary>
        /// The Obsolete attribute sits on both this field and its property; the getter still builds
        /// and caches the repository like any other, and code reading Module gets an obsolete
        /// warning.
        /// </summary>
        [Obsolete("DEV-9910")]
        private IModulesDB module;

        [Obsolete("DEV-9910")]
        public IModulesDB Module
        {
            get
            {
                if (module == null)
                {
                    // Still built lazily on the shared context, so it takes part in the same Save
                    // as the other repositories.
                    module = new ModulesDB(DbContext);
                }

                return module;
            }
        }

        /// <summary>
        /// Kept across ChangeConnection like most repositories here; only CustomField and
        /// Classificator are rebuilt after a reconnect.
        /// </summary>
        private ISchemaImportsAndChangesDB schemaImportsAndChanges;
        public ISchemaImportsAndChangesDB SchemaImportsAndChanges
        {
            get 
            {
                if (schemaImportsAndChanges == null)
                {
                    schemaImportsAndChanges = new SchemaImportsAndChangesDB(DbContext);
                }

                return schemaImportsAndChanges;
            }
        }

        #region IColumnValuesRepository
        private IColumnValuesRepository columnValues;
        public IColumnValuesRepository ColumnValues
        {
            get
            {
                if (columnValues == null)
                {
                    columnValues = new ColumnValuesRepository(DbContext);
                }

                return columnValues;
            }
        }
        #endregion

        #region IColumnProfileRepository
        private IColumnProfileRepository columnProfile;
        /// <summary>
        /// The mapper captured here is the one assigned when the constructor finished; no code in
        /// this class replaces it, so the repository keeps it for its whole life.
        /// </summary>
        public IColumnProfileRepository ColumnProfile
        {
            get
            {
                if (columnProfile == null)
                {
                    columnProfile = new ColumnProfileRepository(DbContext, mapper);
                }

                return columnProfile;
            }
        }
        #endregion

        #region ITablesStatsRepository
        private ITablesStatsRepository tablesStats;
        /// <summary>
        /// Not the same as TableStats further down: TablesStats has its own interface, field and
        /// instance and, unlike TableStats, is built with the mapper.
        /// </summary>
        public ITablesStatsRepository TablesStats
        {
            get
            {
                if (tablesStats == null)
                {
                    tablesStats = new TablesStatsRepository(DbContext, mapper);
                }

                return tablesStats;
            }
        }
        #endregion

        #region IColumnsProfilingHistoryRepository
        private IColumnsProfilingHistoryRepository columnsProfilingHistory;
        /// <summary>
        /// Built on first read with the context only; ColumnProfile above is a separate instance
        /// that also holds the mapper.
        /// </summary>
        public IColumnsProfilingHistoryRepository ColumnsProfilingHistory
        {
            get
            {
                if (columnsProfilingHistory == null)
                {
                    columnsProfilingHistory = new ColumnsProfilingHistoryRepository(DbContext);
                }

                return columnsProfilingHistory;
            }
        }
        #endregion

        #region IBasicStatisticsDB
        private IBasicStatisticsDB basicStatistics;
        public IBasicStatisticsDB BasicStatistics
        {
            get
            {
                if (basicStatistics == null)
                {
                    basicStatistics = new BasicStatisticsDB(DbContext);
                }

                return basicStatistics;
            }
        }
        #endregion

        #region IIgnoredObjectsRepository
        private IIgnoredObjectsRepository ignoredObjects;
        public IIgnoredObjectsRepository IgnoredObjects
        {
            get
            {
                if (ignoredObjects == null)
                {
                    ignoredObjects = new IgnoredObjectsRepository(DbContext);
                }

                return ignoredObjects;
            }
        }
        #endregion

        #region ITriggersRepository
        private ITriggersRepository triggers;
        /// <summary>
        /// Triggers is built with the mapper; TriggersChanges and TmpImportTriggers below take only
        /// the context.
        /// </summary>
        public ITriggersRepository Triggers
        {
            get
            {
                if (triggers == null)
                {
                    triggers = new TriggersRepository(DbContext, mapper);
                }

                return triggers;
            }
        }
        #endregion

        #region ITriggersChangesRepository
        private ITriggersChangesRepository triggersChanges;
        public ITriggersChangesRepository TriggersChanges
        {
            get
            {
                if (triggersChanges == null)
                {
                    triggersChanges = new TriggersChangesRepository(DbContext);
                }

                return triggersChanges;
            }
        }
        #endregion

        private IConstraintDB constraint;
        public IConstraintDB Constraint
        {
            get
            {
                if (constraint == null)
                {
                    constraint = new ConstraintDB(DbContext);
                }

                return constraint;
            }
        }
        private IConstraintColumnDB constraintColumn;
        public IConstraintColumnDB ConstraintColumn
        {
            get
            {
                if (constraintColumn == null)
                {
                    constraintColumn = new ConstraintColumnDB(DbContext);
                }

                return constraintColumn;
            }
        }

        #region IErdNodeRepository
        private IErdNodeRepository erdNode;
        /// <summary>
        /// ErdNode, ErdLink, ErdPostIt and ErdNodeColumn are four context-only repositories, each
        /// cached on its own field and created on its own first read.
        /// </summary>
        public IErdNodeRepository ErdNode
        {
            get
            {
                if (erdNode == null)
                {
                    erdNode = new ErdNodeRepository(DbContext);
                }

                return erdNode;
            }
        }
        #endregion

        #region IErdLinkRepository
        private IErdLinkRepository erdLink;
        public IErdLinkRepository ErdLink
        {
            get
            {
                if (erdLink == null)
                {
                    erdLink = new ErdLinkRepository(DbContext);
                }

                return erdLink;
            }
        }
        #endregion

        #region IErdPostItRepository
        private IErdPostItRepository erdPostIt;
        public IErdPostItRepository ErdPostIt
        {
            get
            {
                if (erdPostIt == null)
                {
                    erdPostIt = new ErdPostItRepository(DbContext);
                }

                return erdPostIt;
            }
        }
        #endregion

        #region IErdNodeColumnRepository
        private IErdNodeColumnRepository erdNodeColumn;
        public IErdNodeColumnRepository ErdNodeColumn
        {
            get
            {
                if (erdNodeColumn == null)
                {
                    erdNodeColumn = new ErdNodeColumnRepository(DbContext);
                }

                return erdNodeColumn;
            }
        }
        #endregion

        #region IDocumentationProgressRepository
        private IDocumentationProgressRepository documentationProgress;
        public IDocumentationProgressRepository DocumentationProgress
        {
            get
            {
                if (documentationProgress == null)
                {
                    documentationProgress = new DocumentationProgressRepository(DbContext);
                }

                return documentationProgress;
            }
        }
        #endregion

        /// <summary>
        /// This is typed as the concrete class rather than an interface, unlike the other
        /// repositories. Code that replaces it has to supply this exact type.
        /// </summary>
        private CustomFieldDB customField;
        /// <summary>
        /// The constructor arguments come in a different order from the other repositories: the
        /// commands first and the context second.
        /// </summary>
        public CustomFieldDB CustomField
        {
            get
            {
                if (customField == null)
                {
                    // App.StaticData.Commands is read once, when the repository is built.
                    // ReloadClasses nulls this field so that a connection change builds it again
                    // with the current commands and context.
                    customField = new CustomFieldDB(App.StaticData.Commands, DbContext);
                }

                return customField;
            }
        }

        #region IUserConnectionsRepository
        private IUserConnectionsRepository userConnections;
        /// <summary>
        /// Built with the context and the mapper, and like most repositories here it is not rebuilt
        /// when the connection changes.
        /// </summary>
        public IUserConnectionsRepository UserConnections
        {
            get
            {
                if (userConnections == null)
                {
                    userConnections = new UserConnectionsRepository(DbContext, mapper);
                }

                return userConnections;
            }
        }
        #endregion

        /// <summary>
        /// This is one of the two repositories ReloadClasses resets, so after ChangeConnection it
        /// is rebuilt on the current DbContext.
        /// </summary>
        private IClassificatorMetaRepository classificator;
        public IClassificatorMetaRepository Classificator
        {
            get
            {
                if (classificator == null)
                {
                    // This repository receives only the DbContext, so rebuilding it after a
                    // reconnect depends only on the manager's current context.
                    classificator = new ClassificatorMetaRepository(DbContext);
                }

                return classificator;
            }
        }

        #region ISessionsRepository
        private ISessionsRepository sessions;
        /// <summary>
        /// A repository first read between two connection changes is built on the context of that
        /// moment, so properties first read at different times may hold different context objects.
        /// </summary>
        public ISessionsRepository Sessions
        {
            get
            {
                if (sessions == null)
                {
                    sessions = new SessionsRepository(DbContext);
                }

                return sessions;
            }
        }
        #endregion

        /// <summary>
        /// Only the property below carries the Obsolete attribute, so this field itself raises no
        /// warning. DataFlows further down is a distinct instance on its own field.
        /// </summary>
        private IDataFlowsDB dataFlowsDB;
        [Obsolete("Use DataFlows instead. Will be deleted with refactor DEV-13387")]
        public IDataFlowsDB DataFlowsDB
        {
            get
            {
                if (dataFlowsDB == null)
                {
                    // This repository and DataFlows below are separate instances over the same
                    // DbContext. Changes made through either are committed by the same Save.
                    dataFlowsDB = new DataFlowsDB(DbContext);
                }

                return dataFlowsDB;
            }
        }

        private IDataFlowsRepository dataFlows;
        public IDataFlowsRepository DataFlows
        {
            get
            {
                if (dataFlows == null)
                {
                    dataFlows = new DataFlowsRepository(DbContext);
                }

                return dataFlows;
            }
        }

        private IDataColumnsFlowsRepository dataColumnsFlows;
        /// <summary>
        /// Cached separately from both data-flow repositories above and built from the context
        /// alone, so reading it builds neither DataFlowsDB nor DataFlows.
        /// </summary>
        public IDataColumnsFlowsRepository DataColumnsFlows
        {
            get
            {
                if (dataColumnsFlows == null)
                {
                    dataColumnsFlows = new DataColumnsFlowsRepository(DbContext);
                }

                return dataColumnsFlows;
            }
        }

        private IObjectBrowserDB objectBrowser;
        /// <summary>
        /// Context-only and lazily built; until ObjectBrowser is read, no ObjectBrowserDB exists
        /// for this instance.
        /// </summary>
        public IObjectBrowserDB ObjectBrowser
        {
            get
            {
                if (objectBrowser == null)
                {
                    objectBrowser = new ObjectBrowserDB(DbContext);
                }

                return objectBrowser;
            }
        }

        #region ICommunityRepository
        private ICommunityRepository community;
        /// <summary>
        /// Context-only. Like the rest it is never disposed on its own; Dispose acts on the context
        /// alone.
        /// </summary>
        public ICommunityRepository Community
        {
            get
            {
                if (community == null)
                {
                    community = new CommunityRepository(DbContext);
                }

                return community;
            }
        }
        #endregion

        #region INotifications
        private INotificationsRepository notification;
        public INotificationsRepository Notification
        {
            get
            {
                if (notification == null)
                {
                    notification = new NotificationsRepository(DbContext);
                }

                return notification;
            }
        }
        #endregion

        #region IChangesHistoryRepository
        private IChangesHistoryRepository changesHistory;
        /// <summary>
        /// ChangesHistory and HistoryChangesColumns are distinct instances; anything staged through
        /// both on the shared context goes out in the same Save.
        /// </summary>
        public IChangesHistoryRepository ChangesHistory
        {
            get
            {
                if (changesHistory == null)
                {
                    changesHistory = new ChangesHistoryRepository(DbContext);
                }

                return changesHistory;
            }
        }
        #endregion

        #region IHistoryChangesColumnsRepository
        private IHistoryChangesColumnsRepository historyChangesColumns;
        public IHistoryChangesColumnsRepository HistoryChangesColumns
        {
            get
            {
                if (historyChangesColumns == null)
                {
                    historyChangesColumns = new HistoryChangesColumnsRepository(DbContext);
                }

                return historyChangesColumns;
            }
        }
        #endregion

        #region INotificationTextsRepository
        private INotificationTextsRepository notificationText;
        /// <summary>
        /// Notification and NotificationText sit on separate fields, so reading either one never
        /// creates the other.
        /// </summary>
        public INotificationTextsRepository NotificationText
        {
            get
            {
                if (notificationText == null)
                {
                    notificationText = new NotificationTextsRepository(DbContext);
                }

                return notificationText;
            }
        }
        #endregion

        #region ITmpChangesHistoryRepository
        private ITmpChangesHistoryRepository tmpChangesHistory;
        /// <summary>
        /// Of the two Tmp repositories only this one takes the mapper; TmpImportTriggers is built
        /// from the context alone.
        /// </summary>
        public ITmpChangesHistoryRepository TmpChangesHistory
        {
            get
            {
                if (tmpChangesHistory == null)
                {
                    tmpChangesHistory = new TmpChangesHistoryRepository(DbContext, mapper);
                }

                return tmpChangesHistory;
            }
        }
        #endregion

        #region ITmpImportTriggersRepository
        private ITmpImportTriggersRepository tmpImportTriggers;
        public ITmpImportTriggersRepository TmpImportTriggers
        {
            get
            {
                if (tmpImportTriggers == null)
                {
                    tmpImportTriggers = new TmpImportTriggersRepository(DbContext);
                }

                return tmpImportTriggers;
            }
        }
        #endregion

        #region InterfaceTables
        // InterfaceTables (incl. InterfaceTablesImport**)

        private IInterfaceTablesDB interfaceTables;
        public IInterfaceTablesDB InterfaceTables
        {
            get
            {
                if (interfaceTables == null)
                {
                    // All the interface-table repositories in this region share the single
                    // DbContext. Staged rows added through several of them are written in one
                    // SaveChanges call.
                    interfaceTables = new InterfaceTablesDB(DbContext);
                }

                return interfaceTables;
            }
        }

        private IInterfaceTablesImportTablesDB interfaceTablesImportTables;
        /// <summary>
        /// Each import repository in this region is created only when its own property is first
        /// read, so a run that touches a few kinds of import data builds only those repositories.
        /// </summary>
        public IInterfaceTablesImportTablesDB InterfaceTablesImportTables
        {
            get
            {
                if (interfaceTablesImportTables == null)
                {
                    interfaceTablesImportTables = new InterfaceTablesImportTablesDB(DbContext);
                }

                return interfaceTablesImportTables;
            }
        }

        private IInterfaceTablesImportColumnsDB interfaceTablesImportColumns;
        public IInterfaceTablesImportColumnsDB InterfaceTablesImportColumns
        {
            get
            {
                if (interfaceTablesImportColumns == null)
                {
                    interfaceTablesImportColumns = new InterfaceTablesImportColumnsDB(DbContext);
                }

                return interfaceTablesImportColumns;
            }
        }

        private IInterfaceTablesImportTriggersDB interfaceTablesImportTriggers;
        public IInterfaceTablesImportTriggersDB InterfaceTablesImportTriggers
        {
            get
            {
                if (interfaceTablesImportTriggers == null)
                {
                    interfaceTablesImportTriggers = new InterfaceTablesImportTriggersDB(DbContext);
                }

                return interfaceTablesImportTriggers;
            }
        }

        private IInterfaceTablesImportTablesKeysColumnsDB interfaceTablesImportTablesKeysColumns;
        public IInterfaceTablesImportTablesKeysColumnsDB InterfaceTablesImportTablesKeysColumns
        {
            get
            {
                if (interfaceTablesImportTablesKeysColumns == null)
                {
                    interfaceTablesImportTablesKeysColumns = new InterfaceTablesImportTablesKeysColumnsDB(DbContext);
                }

                return interfaceTablesImportTablesKeysColumns;
            }
        }

        /// <summary>
        /// KeysColumns and ForeignKeysColumns are distinct import repositories on separate fields,
        /// both built from the context only.
        /// </summary>
        private IInterfaceTablesImportTablesForeignKeysColumnsDB interfaceTablesImportTablesForeignKeysColumns;
        public IInterfaceTablesImportTablesForeignKeysColumnsDB InterfaceTablesImportTablesForeignKeysColumns
        {
            get
            {
                if (interfaceTablesImportTablesForeignKeysColumns == null)
                {
                    interfaceTablesImportTablesForeignKeysColumns = new InterfaceTablesImportTablesForeignKeysColumnsDB(DbContext);
                }

                return interfaceTablesImportTablesForeignKeysColumns;
            }
        }

        private IInterfaceTablesImportProceduresDB interfaceTablesImportProcedures;
        public IInterfaceTablesImportProceduresDB InterfaceTablesImportProcedures
        {
            get
            {
                if (interfaceTablesImportProcedures == null)
                {
                    interfaceTablesImportProcedures = new InterfaceTablesImportProceduresDB(DbContext);
                }

                return interfaceTablesImportProcedures;
            }
        }

        private IInterfaceTablesImportParametersDB interfaceTablesImportParameters;
        public IInterfaceTablesImportParametersDB InterfaceTablesImportParameters
        {
            get
            {
                if (interfaceTablesImportParameters == null)
                {
                    interfaceTablesImportParameters = new InterfaceTablesImportParametersDB(DbContext);
                }

                return interfaceTablesImportParameters;
            }
        }


        /// <summary>
        /// Separate from Report further down; this one belongs to the import region and is built
        /// only when its own property is read.
        /// </summary>
        private IInterfaceTablesImportReportsDB interfaceTablesImportReports;
        public IInterfaceTablesImportReportsDB InterfaceTablesImportReports
        {
            get
            {
                if (interfaceTablesImportReports == null)
                {
                    interfaceTablesImportReports = new InterfaceTablesImportReportsDB(DbContext);
                }

                return interfaceTablesImportReports;
            }
        }

        private IInterfaceTablesImportLinkedSourcesDB interfaceTablesImportLinkedSources;
        public IInterfaceTablesImportLinkedSourcesDB InterfaceTablesImportLinkedSources
        {
            get
            {
                if (interfaceTablesImportLinkedSources == null)
                {
                    interfaceTablesImportLinkedSources = new InterfaceTablesImportLinkedSourcesDB(DbContext);
                }

                return interfaceTablesImportLinkedSources;
            }
        }

        private IInterfaceTablesImportDataLineageDB interfaceTablesImportDataLineage;
        public IInterfaceTablesImportDataLineageDB InterfaceTablesImportDataLineage
        {
            get
            {
                if (interfaceTablesImportDataLineage == null)
                {
                    interfaceTablesImportDataLineage = new InterfaceTablesImportDataLineageDB(DbContext);
                }

                return interfaceTablesImportDataLineage;
            }
        }

        /// <summary>
        /// Despite the shared prefix, InterfaceTablesImportDataLineage and this processes variant
        /// are distinct interfaces, fields and instances.
        /// </summary>
        private IInterfaceTablesImportDataLineageProcessesDB interfaceTablesImportDataLineageProcesses;
        public IInterfaceTablesImportDataLineageProcessesDB InterfaceTablesImportDataLineageProcesses
        {
            get
            {
                if (interfaceTablesImportDataLineageProcesses == null)
                {
                    interfaceTablesImportDataLineageProcesses = new InterfaceTablesImportDataLineageProcessesDB(DbContext);
                }

                return interfaceTablesImportDataLineageProcesses;
            }
        }

        #endregion

        #region IConfigurationRepository
        private IConfigurationRepository configuration;
        /// <summary>
        /// Configuration and ConfigurationAiEngines are cached independently and both take only the
        /// context.
        /// </summary>
        public IConfigurationRepository Configuration
        {
            get
            {
                if (configuration == null)
                {
                    configuration = new ConfigurationRepository(DbContext);
                }

                return configuration;
            }
        }
        #endregion

        #region LookupsDB

        private ILookupsDB lookups;
        /// <summary>
        /// Lookups, LookupValues and LookupsValuesCount are three separate context-only
        /// repositories; each is built on its own first read.
        /// </summary>
        public ILookupsDB Lookups
        {
            get
            {
                if (lookups == null)
                {
                    lookups = new LookupsDB(DbContext);
                }

                return lookups;
            }
        }
        #endregion

        #region IStewardHubRepository
        private IStewardHubRepository stewardHub;
        public IStewardHubRepository StewardHub
        {
            get
            {
                // This getter uses the null-coalescing form of the lazy pattern. It behaves the
                // same as the other getters: one instance is built on first access with the
                // DbContext and mapper current at that moment.
                return stewardHub ?? (stewardHub = new StewardHubRepository(DbContext, mapper));
            }
        }
        #endregion

        #region ILookupValuesRepository
        private ILookupValuesRepository lookupValues;
        public ILookupValuesRepository LookupValues
        {
            get
            {
                if (lookupValues == null)
                {
                    lookupValues = new LookupValuesRepository(DbContext);
                }

                return lookupValues;
            }
        }
        #endregion

        #region ILookupsValuesCountRepository
        private ILookupsValuesCountRepository lookupsValuesCount;
        public ILookupsValuesCountRepository LookupsValuesCount
        {
            get
            {
                if (lookupsValuesCount == null)
                {
                    lookupsValuesCount = new LookupsValuesCountRepository(DbContext);
                }

                return lookupsValuesCount;
            }
        }
        #endregion

        #region ILinkedSources
        private ILinkedSourcesDB linkedSources;
        /// <summary>
        /// Separate from InterfaceTablesImportLinkedSources in the import region; each is built on
        /// the shared context when its own property is first read.
        /// </summary>
        public ILinkedSourcesDB LinkedSources
        {
            get
            {
                if (linkedSources == null)
                {
                    linkedSources = new LinkedSourcesDB(DbContext);
                }

                return linkedSources;
            }
        }
        #endregion

        #region IReports
        private IReportDB report;
        /// <summary>
        /// Report, ReportsUsageMetrics and ReportsViewers are independent, context-only and cached
        /// on separate fields.
        /// </summary>
        public IReportDB Report
        {
            get
            {
                if (report == null)
                {
                    report = new ReportDB(DbContext);
                }

                return report;
            }
        }
        #endregion

        #region ReportsUsageMetricsDB
        private IReportsUsageMetricsDB reportsUsageMetrics;
        public IReportsUsageMetricsDB ReportsUsageMetrics
        {
            get
            {
                if (reportsUsageMetrics == null)
                {
                    reportsUsageMetrics = new ReportsUsageMetricsDB(DbContext);
                }

                return reportsUsageMetrics;
            }
        }
        #endregion

        #region ReportsViewersDB
        private IReportsViewersDB reportsViewers;
        public IReportsViewersDB ReportsViewers
        {
            get
            {
                if (reportsViewers == null)
                {
                    reportsViewers = new ReportsViewersDB(DbContext);
                }

                return reportsViewers;
            }
        }
        #endregion

        #region IDomainRepository
        private IDomainRepository domain;
        /// <summary>
        /// Domain, Area, AreaLinks and DomainLinks all take the mapper, so each depends on the
        /// mapper assigned at the end of the constructor.
        /// </summary>
        public IDomainRepository Domain
        {
            get
            {
                if (domain == null)
                {
                    domain = new DomainRepository(DbContext, mapper);
                }

                return domain;
            }
        }
        #endregion
        #region ManualDatabaseRepository
        private IManualDatabaseRepository manualDatabase;
        /// <summary>
        /// Separate from Database, which is built with the mapper; this one takes only the context
        /// and has its own cache field.
        /// </summary>
        public IManualDatabaseRepository ManualDatabase
        {
            get
            {
                if (manualDatabase == null)
                {
                    manualDatabase = new ManualDatabaseRepository(DbContext);
                }

                return manualDatabase;
            }
        }
        #endregion

        #region ImportTablesRepository
        private IImportTablesDB importTables;
        /// <summary>
        /// Not the same as InterfaceTablesImportTables: this is its own interface, field and
        /// instance.
        /// </summary>
        public IImportTablesDB ImportTables
        {
            get
            {
                if (importTables == null)
                {
                    importTables = new ImportTablesDB(DbContext);
                }

                return importTables;
            }
        }
        #endregion

        #region IAreasRepository
        private IAreasRepository area;
        public IAreasRepository Area
        {
            get
            {
                if (area == null)
                {
                    area = new AreasRepository(DbContext, mapper);
                }

                return area;
            }
        }
        #endregion

        #region IDataTypesRepository
        private IDataTypesRepository dataTypes;
        public IDataTypesRepository DataTypes
        {
            get
            {
                if (dataTypes == null)
                {
                    dataTypes = new DataTypesRepository(DbContext);
                }

                return dataTypes;
            }
        }
        #endregion

        #region IPermissionsRepository
        private IPermissionsRepository permissions;
        public IPermissionsRepository Permissions
        {
            get
            {
                if (permissions == null)
                {
                    permissions = new PermissionsRepository(DbContext);
                }

                return permissions;
            }
        }
        #endregion

        #region IAreaLinksRepository
        private IAreaLinksRepository areaLinks;
        public IAreaLinksRepository AreaLinks
        {
            get
            {
                if (areaLinks == null)
                {
                    areaLinks = new AreaLinksRepository(DbContext, mapper); 
                }

                return areaLinks;
            }
        }
        #endregion

        #region IDomainLinksRepository
        private IDomainLinksRepository domainLinks;
        public IDomainLinksRepository DomainLinks
        {
            get
            {
                if (domainLinks == null)
                {
                    domainLinks = new DomainLinksRepository(DbContext, mapper);
                }

                return domainLinks;
            }
        }
        #endregion

        #region IVersionRepository
        private IVersionRepository version;
        /// <summary>
        /// Despite the name, this returns the cached IVersionRepository, not a version value.
        /// </summary>
        public IVersionRepository Version
        {
            get
            {
                if (version == null)
                {
                    version = new VersionRepository(DbContext);
                }

                return version;
            }
        }
        #endregion

        #region IDatabaseUpdateLog
        private IDatabaseUpdateLogRepository databaseUpdateLog;
        public IDatabaseUpdateLogRepository DatabaseUpdateLog
        {
            get
            {
                if (databaseUpdateLog == null)
                {
                    databaseUpdateLog = new DatabaseUpdateLogRepository(DbContext);
                }

                return databaseUpdateLog;
            }
        }
        #endregion

        #region ISchedulerJobsRepository
        private ISchedulerJobsRepository schedulerJobs;
        /// <summary>
        /// All repositories share one DbContext, and a DbContext does not support concurrent use,
        /// so two threads working through repositories of the same UnitOfWork at once can interfere
        /// with each other.
        /// </summary>
        public ISchedulerJobsRepository SchedulerJobs
        {
            get
            {
                if (schedulerJobs == null)
                {
                    schedulerJobs = new SchedulerJobsRepository(DbContext);
                }

                return schedulerJobs;
            }
        }
        #endregion

        #region ConfigurationAiEnginesRepository
        private IConfigurationAiEnginesRepository configurationAiEngines;
        public IConfigurationAiEnginesRepository ConfigurationAiEngines
        {
            get
            {
                if (configurationAiEngines == null)
                {
                    configurationAiEngines = new ConfigurationAiEnginesRepository(DbContext);
                }

                return configurationAiEngines;
            }
        }
        #endregion

        #region IKeywordsRepository
        private IKeywordsRepository keywords;
        public IKeywordsRepository Keywords
        {
            get
            {
                if (keywords == null)
                {
                    keywords = new KeywordsRepository(DbContext);
                }

                return keywords;
            }
        }
        #endregion
        #region ISchemaUpdate
        private ISchemaUpdatesRepository schemaUpdates;
        /// <summary>
        /// SchemaUpdates, SchemaUpdateParsingSteps and SchemaUpdateLineageSteps are three separate
        /// context-only repositories, each built on its own first read.
        /// </summary>
        public ISchemaUpdatesRepository SchemaUpdates
        {
            get
            {
                if (schemaUpdates == null)
                {
                    schemaUpdates = new SchemaUpdatesRepository(DbContext);
                }

                return schemaUpdates;
            }
        }

        #endregion
        #region ISchemaUpdateParsingSteps
        private ISchemaUpdateParsingStepsRepository schemaUpdateParsingSteps;
        public ISchemaUpdateParsingStepsRepository SchemaUpdateParsingSteps
        {
            get
            {
                if (schemaUpdateParsingSteps == null)
                {
                    schemaUpdateParsingSteps = new SchemaUpdateParsingStepsRepository(DbContext);
                }

                return schemaUpdateParsingSteps;
            }
        }

        #endregion
        #region ISchemaUpdateLineageSteps
        private ISchemaUpdateLineageStepsRepository schemaUpdateLineageSteps;
        public ISchemaUpdateLineageStepsRepository SchemaUpdateLineageSteps
        {
            get
            {
                if (schemaUpdateLineageSteps == null)
                {
                    schemaUpdateLineageSteps = new SchemaUpdateLineageStepsRepository(DbContext);
                }

                return schemaUpdateLineageSteps;
            }
        }

        #endregion

        #region ILicenses
        private ILicensesRepository license;
        public ILicensesRepository License
        {
            get
            {
                if (license == null)
                {
                    license = new LicensesRepository(DbContext);
                }

                return license;
            }
        }
        #endregion

        #region UserNotifications
        private IUserNotificationsConfigurationRepository userNotificationsConfiguration;
        /// <summary>
        /// Separate from Notification and NotificationText; reading this property creates only this
        /// repository.
        /// </summary>
        public IUserNotificationsConfigurationRepository UserNotificationsConfiguration
        {
            get
            {
                if (userNotificationsConfiguration == null)
                {
                    userNotificationsConfiguration = new UserNotificationsConfigurationRepository(DbContext);
                }

                return userNotificationsConfiguration;
            }
        }
        #endregion

        #region ICustomFieldsValuesRepository
        private ICustomFieldsValuesRepository customFieldsValues;
        /// <summary>
        /// Unlike CustomField, this takes no commands and is not cleared by ReloadClasses, so it
        /// keeps the instance built at first read across a connection change.
        /// </summary>
        public ICustomFieldsValuesRepository CustomFieldsValues
        {
            get
            {
                if (customFieldsValues == null)
                {
                    customFieldsValues = new CustomFieldsValuesRepository(DbContext);
                }

                return customFieldsValues;
            }
        }
        #endregion

        #region IWorkflowRepository
        private IWorkflowRepository workflow;
        /// <summary>
        /// Workflow, WorkflowStatus, WorkflowCategoryTypes and WorkflowStatusHistory are four
        /// independent context-only repositories, cached on separate fields.
        /// </summary>
        public IWorkflowRepository Workflow
        {
            get
            {
                if (workflow == null)
                {
                    workflow = new WorkflowRepository(DbContext);
                }

                return workflow;
            }
        }
        #endregion

        #region IWorkflowStatusRepository
        private IWorkflowStatusRepository workflowStatus;
        public IWorkflowStatusRepository WorkflowStatus
        {
            get
            {
                if (workflowStatus == null)
                {
                    workflowStatus = new WorkflowStatusRepository(DbContext);
                }

                return workflowStatus;
            }
        }
        #endregion

        #region IWorkflowCategoryTypesRepository
        private IWorkflowCategoryTypesRepository workflowCategoryTypes;
        public IWorkflowCategoryTypesRepository WorkflowCategoryTypes
        {
            get
            {
                if (workflowCategoryTypes == null)
                {
                    workflowCategoryTypes = new WorkflowCategoryTypesRepository(DbContext);
                }

                return workflowCategoryTypes;
            }
        }
        #endregion

        #region IWorkflowStatusHistoryRepository
        private IWorkflowStatusHistoryRepository workflowStatusHistory;
        public IWorkflowStatusHistoryRepository WorkflowStatusHistory
        {
            get
            {
                if (workflowStatusHistory == null)
                {
                    workflowStatusHistory = new WorkflowStatusHistoryRepository(DbContext);
                }

                return workflowStatusHistory;
            }
        }
        #endregion


        #region ITableStatsDB
        private ITableStatsDB tableStats;
        /// <summary>
        /// Built from the context only, whereas TablesStats earlier also takes the mapper.
        /// </summary>
        public ITableStatsDB TableStats
        {
            get
            {
                if (tableStats == null)
                {
                    tableStats = new TableStatsDB(DbContext);
                }

                return tableStats;
            }
        }
        #endregion

        #region IDataQualityRuleDefinitionsRepository
        private IDataQualityRuleDefinitionsRepository dataQualityRuleDefinitions;
        /// <summary>
        /// The four data-quality repositories for rule definitions, rule instances, rule runs and
        /// failed rows are context-only and cached separately; whatever they stage on the context
        /// is committed by one Save.
        /// </summary>
        public IDataQualityRuleDefinitionsRepository DataQualityRuleDefinitions
        {
            get
            {
                if (dataQualityRuleDefinitions == null)
                {
                    dataQualityRuleDefinitions = new DataQualityRuleDefinitionsRepository(DbContext);
                }

                return dataQualityRuleDefinitions;
            }
        }
        #endregion

        #region IDataQualityRuleInstancesRepository
        private IDataQualityRuleInstancesRepository dataQualityRuleInstances;
        public IDataQualityRuleInstancesRepository DataQualityRuleInstances
        {
            get
            {
                if (dataQualityRuleInstances == null)
                {
                    dataQualityRuleInstances = new DataQualityRuleInstancesRepository(DbContext);
                }

                return dataQualityRuleInstances;
            }
        }
        #endregion

        #region IDataQualityRuleRunsRepository
        private IDataQualityRuleRunsRepository dataQualityRuleRuns;
        public IDataQualityRuleRunsRepository DataQualityRuleRuns
        {
            get
            {
                if (dataQualityRuleRuns == null)
                {
                    dataQualityRuleRuns = new DataQualityRuleRunsRepository(DbContext);
                }

                return dataQualityRuleRuns;
            }
        }
        #endregion

        #region IDataQualityFailedRowsRepository
        private IDataQualityFailedRowsRepository dataQualityFailedRows;
        public IDataQualityFailedRowsRepository DataQualityFailedRows
        {
            get
            {
                if (dataQualityFailedRows == null)
                {
                    dataQualityFailedRows = new DataQualityFailedRowsRepository(DbContext);
                }

                return dataQualityFailedRows;
            }
        }
        #endregion

        #region OpenLineageEventsRepository
        private IOpenLineageEventsRepository openLineageEvents;
        public IOpenLineageEventsRepository OpenLineageEvents
        {
            get
            {
                if (openLineageEvents == null)
                {
                    // It shares the same context as the others and is built only when first used,
                    // so an instance that never reads open lineage events never creates it.
                    openLineageEvents = new OpenLineageEventsRepository(DbContext);
                }

                return openLineageEvents;
            }
        }
        #endregion

        /// <summary>
        /// Repositories are not built here, so assigning mapper after the connection switch is
        /// harmless: every getter reads the field on first access, which comes after the
        /// constructor has returned.
        /// </summary>
        public UnitOfWork(IRepositoryDbContextManager repositoryDbContextManager, IMapper mapper)
        {
            // Stored first because ChangeConnection, possibly called next, reads this field. The
            // constructor therefore needs a non-null manager whenever the shared connection string
            // is not blank.
            this.repositoryDbContextManager = repositoryDbContextManager;
            // The connection switch is attempted only when the shared connection string has
            // visible content. Null, empty or whitespace-only values leave the manager on whatever
            // connection it already holds.
            if (!string.IsNullOrWhiteSpace(App.StaticData.BrivitroConnectionDetails.BrivitroConnectionString))
            {
                // This goes through ChangeConnection rather than calling Reconnect directly, so
                // the repositories it resets are also cleared. At this point they are still null,
                // so only the reconnect itself has an effect here.
                ChangeConnection(App.StaticData.BrivitroConnectionDetails.BrivitroConnectionString);
            }

            // The timeout is applied after the possible reconnect, so it targets the DbContext the
            // manager holds at that moment. Both null-conditionals make this a silent no-op when
            // there is no manager or no context.
            DbContext?.Database?.SetCommandTimeout(CommandsTimeout.Timeout);
            // Because this runs after ChangeConnection and the timeout call, no repository may be
            // built earlier in the constructor; one built there would capture a null mapper and
            // keep it.
            this.mapper = mapper;
        }

        /// <summary>
        /// Returns whatever Reconnect reports. Repositories already cached keep the instance they
        /// were built with, except the two that ReloadClasses resets.
        /// </summary>
        public bool ChangeConnection(string connectionString)
        {
            // The argument is passed through unchecked; what happens with a null, empty or
            // unchanged connection string is decided by the manager.
            var changed = repositoryDbContextManager.Reconnect(connectionString);

            // This runs whether or not Reconnect reported a change, so the two repositories are
            // rebuilt on their next access in either case.
            ReloadClasses();

            // The constructor discards this result; other callers receive it unchanged from the
            // manager.
            return changed;
        }

        /// <summary>
        /// Nulling a cached repository makes its getter build a new one from the current DbContext
        /// on next access. CustomField also re-reads App.StaticData.Commands at that point.
        /// </summary>
        private void ReloadClasses()
        {
            // Only these two caches are cleared. If Reconnect gives the manager a new context
            // object, a repository not listed here keeps the old one, and changes staged through
            // it sit where Save, which uses the current context, no longer reaches. Adding a field
            // here makes its repository rebuild too.
            customField = null;
            classificator = null;
        }

        /// <summary>
        /// Returns the count reported by SaveChanges. If SaveChanges throws, the Clear below does
        /// not run, and the pending changes stay tracked for a retry or for RejectChanges.
        /// </summary>
        public int Save()
        {
            // Commits everything staged on the shared context through any repository in one call,
            // which EF Core by default wraps in a transaction. For example, two entities added
            // through one repository and one modified through another make SaveChanges write three
            // state entries and return 3. A null DbContext here throws before anything is saved.
            var result = DbContext.SaveChanges();
            // After a successful save every entity is detached. Later edits to objects loaded
            // before the save are not tracked until they are attached or queried again.
            DbContext.ChangeTracker.Clear();
            // The count was taken before the tracker was cleared, so clearing does not change the
            // returned value.
            return result;
        }

        /// <summary>
        /// Same contract as Save. A cancellation or failure surfaces as an exception before the
        /// tracker is cleared, so pending changes survive it.
        /// </summary>
        public async Task<int> SaveAsync(CancellationToken cancellationToken = default)
        {
            // Passing no token uses default, so the save then cannot be cancelled through it. The
            // result means the same as Save's count.
            var result = await DbContext.SaveChangesAsync(cancellationToken);
            // Entities are detached only after the await completes. Callers must not rely on
            // tracked state once this method returns.
            DbContext.ChangeTracker.Clear();
            // The await does not use ConfigureAwait(false), so where a synchronization context
            // exists the Clear and return run back on it, before the returned task completes.
            return result;
        }

        /// <summary>
        /// Only the change tracker is emptied, and nothing is sent to the database. In-memory
        /// entity objects keep their edited values; they are just no longer tracked or saved.
        /// </summary>
        public void RejectChanges()
        {
            // With nothing left tracked, a Save right after this writes nothing and returns 0. The
            // cached repositories are kept and stay usable.
            DbContext.ChangeTracker.Clear();
        }

        /// <summary>
        /// EF Core reads the value as seconds. It is a no-op when there is no manager or context,
        /// and it applies to the DbContext the manager currently holds.
        /// </summary>
        public void SetTimeout(int timeout)
        {
            // For example, SetTimeout(120) lets each later command on that context run for up to
            // 120 seconds. Repositories already built see the change only if they hold the same
            // context object the manager reports now.
            DbContext?.Database?.SetCommandTimeout(timeout);
        }

        /// <summary>
        /// This disposes the context the manager holds, and every cached repository was built on
        /// that same instance. Any repository handed out earlier cannot be used after this call.
        /// </summary>
        public void Dispose()
        {
            // Only the current context is disposed; a context an earlier reconnect replaced, if
            // any, is not touched here. The manager is not told and no cached field is cleared, so
            // repository properties still return their old instances afterwards.
            DbContext.Dispose();
        }
    }
}
