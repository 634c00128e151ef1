/*
 * Gives an area or domain object, identified by Id and ObjectType, access to the objects linked to
 * it, with one list per kind of object. Every list is wrapped in a Lazy built in the constructor,
 * so nothing is fetched from the repository until a property is first read, and the result is kept
 * for later reads. Table-like kinds and procedure-like kinds are fetched through two different
 * repository methods, and three kinds never query at all.
 */
using Brivitro.App.DataRepository.Models;
using Brivitro.DataProcessing.Classes;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;

namespace Brivitro.App.DataRepository.Repositories.DbModels
{
    internal abstract class ObjectWithLinkedObjects : IObjectWithLinkedObjects
    {
        /// <summary>
        /// Each field is created once in the constructor and never replaced. Its factory runs on
        /// the first read of the matching property, and with the default thread-safety mode of Lazy
        /// an exception thrown by the factory is cached and rethrown on every later read.
        /// </summary>
        private readonly Lazy<IList<ITable>> tables;
        private readonly Lazy<IList<IView>> views;
        private readonly Lazy<IList<IProcedure>> procedures;
        private readonly Lazy<IList<IFunction>> functions;
        private readonly Lazy<IList<IStructure>> structures;
        private readonly Lazy<IList<ISqlQuery>> sqlQueries;
        private readonly Lazy<IList<IGraphNode>> graphNodes;
        private readonly Lazy<IList<IAppList>> appLists;
        private readonly Lazy<IList<ICube>> cubes;
        private readonly Lazy<IList<IDataType>> dataTypes;
        private readonly Lazy<IList<IDestination>> destinations;
        private readonly Lazy<IList<IDimension>> dimensions;
        private readonly Lazy<IList<IEntity>> entities;
        private readonly Lazy<IList<IForm>> forms;
        private readonly Lazy<IList<IGraphEdge>> graphEdges;
        private readonly Lazy<IList<ISearchIndex>> searchIndexes;
        private readonly Lazy<IList<ISequence>> sequences;
        private readonly Lazy<IList<ISource>> sources;
        private readonly Lazy<IList<ITopic>> topics;
        /// <summary>
        /// Backs the Packages property.
        /// </summary>
        private readonly Lazy<IList<IPackage>> packagess;
        private readonly Lazy<IList<IEtlProgram>> etlPrograms;
        private readonly Lazy<IList<IProgram>> programs;
        private readonly Lazy<IList<IAPI>> apis;
        private readonly Lazy<IList<IJob>> jobs;
        private readonly Lazy<IList<ISqlScript>> sqlScripts;
        private readonly Lazy<IList<IDataChangeTracking>> dataChangeTrackings;

        /// <summary>
        /// The setter is protected, and the lazy factories read Id when they first run, not when
        /// they are built, so a subclass that changes Id before a list is first read changes which
        /// rows that list fetches.
        /// </summary>
        public int Id { get; protected set; }
        /// <summary>
        /// Set only in the constructor, and the factories use the constructor argument itself, so
        /// every list is queried for this same area or domain type.
        /// </summary>
        public SharedObjectTypeEnum.ObjectType ObjectType { get; private set; }

        /// <summary>
        /// This is a shallow copy, so the clone shares the same Lazy instances: a list loaded
        /// through either object is loaded for both, and changes made to that list show in both.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }

        #region Linked objects
        /// <summary>
        /// Each property returns the cached list instance, so changes made through a returned list
        /// are seen by every later reader of that property.
        /// </summary>
        public IList<ITable> Tables => tables.Value;
        public IList<IView> Views => views.Value;
        public IList<IProcedure> Procedures => procedures.Value;
        public IList<IFunction> Functions => functions.Value;
        public IList<IStructure> Structures => structures.Value;
        public IList<ISqlQuery> SqlQueries => sqlQueries.Value;
        public IList<IGraphNode> GraphNodes => graphNodes.Value;
        public IList<IAppList> AppLists => appLists.Value;
        public IList<ICube> Cubes => cubes.Value;
        public IList<IDataType> DataTypes => dataTypes.Value;
        public IList<IDestination> Destinations => destinations.Value;
        public IList<IDimension> Dimensions => dimensions.Value;
        public IList<IEntity> Entities => entities.Value;
        public IList<IForm> Forms => forms.Value;
        public IList<IGraphEdge> GraphEdges => graphEdges.Value;
        public IList<ISearchIndex> SearchIndexes => searchIndexes.Value;
        public IList<ISequence> Sequences => sequences.Value;
        public IList<ISource> Sources => sources.Value;
        public IList<ITopic> Topics => topics.Value;
        public IList<IPackage> Packages => packagess.Value;
        public IList<IEtlProgram> EtlPrograms => etlPrograms.Value;
        public IList<IProgram> Programs => programs.Value;
        public IList<IAPI> APIs => apis.Value;
        public IList<IJob> Jobs => jobs.Value;
        public IList<ISqlScript> SqlScripts => sqlScripts.Value;
        public IList<IDataChangeTracking> DataChangeTrackings => dataChangeTrackings.Value;
        #endregion

        /// <summary>
        /// Sets Id and ObjectType first, then registers one factory per kind without calling the
        /// repository, so the repository must still be usable whenever a list is first read.
        /// </summary>
        public ObjectWithLinkedObjects(DbRepository repository, SharedObjectTypeEnum.ObjectType areaOrDomainObjectType, int objectId)
        {
            Id = PrepareValue.ToInt(objectId).Value;
            ObjectType = areaOrDomainObjectType;

            // Table-like kinds go through GetDomainOrAreaTableLikeObjects with the interface, the
            // concrete type to build, this object's Id and type, and the kind to fetch; for
            // example, reading Views queries kind View for this Id.
            tables = new Lazy<IList<ITable>>(() => repository.GetDomainOrAreaTableLikeObjects<ITable, Table>(Id, areaOrDomainObjectType, SharedObjectTypeEnum.ObjectType.Table));
            views = new Lazy<IList<IView>>(() => repository.GetDomainOrAreaTableLikeObjects<IView, View>(Id, areaOrDomainObjectType, SharedObjectTypeEnum.ObjectType.View));
            // Structures, procedures and functions are never fetched: each resolves to a new empty
            // List, so those properties start empty on every object.
            structures = new Lazy<IList<IStructure>>(() => new List<IStructure>());
            sqlQueries = new Lazy<IList<ISqlQuery>>(() => repository.GetDomainOrAreaTableLikeObjects<ISqlQuery, SqlQuery>(Id, areaOrDomainObjectType, SharedObjectTypeEnum.ObjectType.SqlQuery));
            procedures = new Lazy<IList<IProcedure>>(() => new List<IProcedure>());
            functions = new Lazy<IList<IFunction>>(() => new List<IFunction>());
            // The enum member passed need not match the property name: graph nodes are fetched as
            // Node and graph edges as Edge.
            graphNodes = new Lazy<IList<IGraphNode>>(() => repository.GetDomainOrAreaTableLikeObjects<IGraphNode, GraphNode>(Id, areaOrDomainObjectType, SharedObjectTypeEnum.ObjectType.Node));
            appLists = new Lazy<IList<IAppList>>(() => repository.GetDomainOrAreaTableLikeObjects<IAppList, AppList>(Id, areaOrDomainObjectType, SharedObjectTypeEnum.ObjectType.AppList));
            cubes = new Lazy<IList<ICube>>(() => repository.GetDomainOrAreaTableLikeObjects<ICube, Cube>(Id, areaOrDomainObjectType, SharedObjectTypeEnum.ObjectType.Cube));
            dataTypes = new Lazy<IList<IDataType>>(() => repository.GetDomainOrAreaTableLikeObjects<IDataType, DataType>(Id, areaOrDomainObjectType, SharedObjectTypeEnum.ObjectType.DataType));
            destinations = new Lazy<IList<IDestination>>(() => repository.GetDomainOrAreaTableLikeObjects<IDestination, Destination>(Id, areaOrDomainObjectType, SharedObjectTypeEnum.ObjectType.Destination));
            dimensions = new Lazy<IList<IDimension>>(() => repository.GetDomainOrAreaTableLikeObjects<IDimension, Dimension>(Id, areaOrDomainObjectType, SharedObjectTypeEnum.ObjectType.Dimension));
            entities = new Lazy<IList<IEntity>>(() => repository.GetDomainOrAreaTableLikeObjects<IEntity, Entity>(Id, areaOrDomainObjectType, SharedObjectTypeEnum.ObjectType.Entity));
            forms = new Lazy<IList<IForm>>(() => repository.GetDomainOrAreaTableLikeObjects<IForm, Form>(Id, areaOrDomainObjectType, SharedObjectTypeEnum.ObjectType.Form));
            graphEdges = new Lazy<IList<IGraphEdge>>(() => repository.GetDomainOrAreaTableLikeObjects<IGraphEdge, GraphEdge>(Id, areaOrDomainObjectType, SharedObjectTypeEnum.ObjectType.Edge));
            searchIndexes = new Lazy<IList<ISearchIndex>>(() => repository.GetDomainOrAreaTableLikeObjects<ISearchIndex, SearchIndex>(Id, areaOrDomainObjectType, SharedObjectTypeEnum.ObjectType.SearchIndex));
            sequences = new Lazy<IList<ISequence>>(() => repository.GetDomainOrAreaTableLikeObjects<ISequence, Sequence>(Id, areaOrDomainObjectType, SharedObjectTypeEnum.ObjectType.Sequence));
            sources = new Lazy<IList<ISource>>(() => repository.GetDomainOrAreaTableLikeObjects<ISource, Source>(Id, areaOrDomainObjectType, SharedObjectTypeEnum.ObjectType.Source));
            topics = new Lazy<IList<ITopic>>(() => repository.GetDomainOrAreaTableLikeObjects<ITopic, Topic>(Id, areaOrDomainObjectType, SharedObjectTypeEnum.ObjectType.Topic));
            // Packages and the five kinds after it are procedure-like and go through
            // GetDomainOrAreaProcedureLikeObjects; packages are fetched as PackageRDBMS.
            packagess = new Lazy<IList<IPackage>>(() => repository.GetDomainOrAreaProcedureLikeObjects<IPackage, Package>(Id, areaOrDomainObjectType, SharedObjectTypeEnum.ObjectType.PackageRDBMS));

            etlPrograms = new Lazy<IList<IEtlProgram>>(() => repository.GetDomainOrAreaProcedureLikeObjects<IEtlProgram, EtlProgram>(Id, areaOrDomainObjectType, SharedObjectTypeEnum.ObjectType.ProgramETL));
            programs = new Lazy<IList<IProgram>>(() => repository.GetDomainOrAreaProcedureLikeObjects<IProgram, Program>(Id, areaOrDomainObjectType, SharedObjectTypeEnum.ObjectType.Program));
            apis = new Lazy<IList<IAPI>>(() => repository.GetDomainOrAreaProcedureLikeObjects<IAPI, API>(Id, areaOrDomainObjectType, SharedObjectTypeEnum.ObjectType.Api));
            // Jobs are fetched as ProgramDevOps, just as ETL programs above are fetched as
            // ProgramETL.
            jobs = new Lazy<IList<IJob>>(() => repository.GetDomainOrAreaProcedureLikeObjects<IJob, Job>(Id, areaOrDomainObjectType, SharedObjectTypeEnum.ObjectType.ProgramDevOps));
            sqlScripts = new Lazy<IList<ISqlScript>>(() => repository.GetDomainOrAreaProcedureLikeObjects<ISqlScript, SqlScript>(Id, areaOrDomainObjectType, SharedObjectTypeEnum.ObjectType.SqlScript));

            // Data change tracking is fetched through the table-like method even though it comes
            // after the procedure-like kinds.
            dataChangeTrackings = new Lazy<IList<IDataChangeTracking>>(() => repository.GetDomainOrAreaTableLikeObjects<IDataChangeTracking, DataChangeTracking>(Id, areaOrDomainObjectType, SharedObjectTypeEnum.ObjectType.DataChangeTracking));
        }
    }
}
