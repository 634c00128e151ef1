/*
 * Gives one list for each kind of object linked to an owner, twenty-six in all, running from
 * tables, views, procedures and functions through packages, ETL programs, APIs, jobs, SQL scripts
 * and data change tracking entries.
 */
using System.Collections.Generic;

namespace Brivitro.App.DataRepository.Models
{
    /// <summary>
    /// IDomain implements this interface, so any list added here must also be supplied by every
    /// domain implementation.
    /// </summary>
    public interface IObjectWithLinkedObjects
    {
        IList<ITable> Tables { get; }
        IList<IView> Views { get; }
        IList<IProcedure> Procedures { get; }
        IList<IFunction> Functions { get; }
        IList<IStructure> Structures { get; }
        IList<ISqlQuery> SqlQueries { get; }
        IList<IGraphNode> GraphNodes { get; }
        IList<IAppList> AppLists { get; }
        IList<ICube> Cubes { get; }
        IList<IDataType> DataTypes { get; }
        IList<IDestination> Destinations { get; }
        IList<IDimension> Dimensions { get; }
        IList<IEntity> Entities { get; }
        IList<IForm> Forms { get; }
        IList<IGraphEdge> GraphEdges { get; }
        IList<ISearchIndex> SearchIndexes { get; }
        IList<ISequence> Sequences { get; }
        IList<ISource> Sources { get; }
        IList<ITopic> Topics { get; }
        IList<IPackage> Packages { get; }
        IList<IEtlProgram> EtlPrograms { get; }
        IList<IProgram> Programs { get; }
        IList<IAPI> APIs { get; }
        IList<IJob> Jobs { get; }
        IList<ISqlScript> SqlScripts { get; }
        IList<IDataChangeTracking> DataChangeTrackings { get; }
    }
}
