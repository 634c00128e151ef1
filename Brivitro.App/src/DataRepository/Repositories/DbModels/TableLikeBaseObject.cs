/*
 * Base for table-like objects whose related data is loaded on demand. The constructor copies the
 * description and builds lazy loaders for columns, relations, keys, triggers, dependencies, linked
 * terms, domains and areas, each keyed by Id and ObjectType, so a query runs only on first read.
 * Loaded columns share one data link list, which is loaded once.
 */
using System;
using System.Collections.Generic;
using Brivitro.App.DataRepository.Models;
using Brivitro.Model.Data.Glossary;
using Brivitro.Model.Data.Tables.Tables;

namespace Brivitro.App.DataRepository.Repositories.DbModels
{
    abstract class TableLikeBaseObject : BaseObject
    {
        #region fields

        /// <summary>
        /// Protected so derived types can read the relation loader directly.
        /// </summary>
        protected readonly Lazy<IList<IRelation>> relations;
        private readonly Lazy<IList<IKey>> keys;
        private readonly Lazy<IList<ITrigger>> triggers;
        private readonly Lazy<IDependencies> dependencies;
        private readonly Lazy<IList<DataLinkObjectExtended>> dataLinkObjectExtendedList;
        #endregion

        #region properties

        protected override Lazy<IList<ITerm>> LinkedTermsList { get; }
        protected override Lazy<IList<IDomain>> LinkedDomainsList { get; }
        protected override Lazy<IList<IArea>> LinkedAreasList { get; }
        public IList<IColumn> Columns => ColumnsList.Value;

        protected Lazy<IList<IColumn>> ColumnsList { get; }
        public IList<IRelation> Relations => relations.Value;
        public IList<IKey> Keys => keys.Value;
        public IList<ITrigger> Triggers => triggers.Value;
        public IDependencies Dependencies => dependencies.Value;
        public IList<DataLinkObjectExtended> DataLinkObjectExtendedList => dataLinkObjectExtendedList.Value;

        #endregion

        protected TableLikeBaseObject(DbRepository repository, TableObject row) : base(repository, row)
        {
            // Loaded once and shared by every column from GetTableColumns.
            dataLinkObjectExtendedList = new Lazy<IList<DataLinkObjectExtended>>(() => repository.GetTableLikeObjectDataLinks(Id));
            Description = repository.OtherFields.GetDescription(row);
            ColumnsList = new Lazy<IList<IColumn>>(() => GetTableColumns());
            // Linked terms use a table-specific query, while domains and areas below use the
            // generic object queries.
            LinkedTermsList = new Lazy<IList<ITerm>>(() => repository.GetTableLikeObjectLinkedTerms(Id, this.ObjectType));
            relations = new Lazy<IList<IRelation>>(() => repository.GetTableLikeObjectRelations(Id, this.ObjectType));
            keys = new Lazy<IList<IKey>>(() => repository.GetTableLikeObjectKeys(Id, this.ObjectType));
            triggers = new Lazy<IList<ITrigger>>(() => repository.GetTableLikeObjectTriggers(Id, this.ObjectType));
            // Unlike the list loaders, this yields one dependencies object.
            dependencies = new Lazy<IDependencies>(() => repository.GetTableLikeObjectDependencies(Id, this.ObjectType));
            LinkedDomainsList = new Lazy<IList<IDomain>>(() => repository.GetObjectLinkedDomains(Id, this.ObjectType));
            LinkedAreasList = new Lazy<IList<IArea>>(() => repository.GetObjectLinkedAreas(Id, this.ObjectType));
        }

        #region private functions

        /// <summary>
        /// A null result is returned as is; otherwise each column is pointed at the shared data
        /// link list, which loads it on first call.
        /// </summary>
        private IList<IColumn> GetTableColumns()
        {
            var ret = repository.GetColumnsIfNotExcludedFromTableLikeObject(Id, ObjectType);
            if (ret != null)
            {
                // All columns reference the same list instance.
                foreach (var column in ret)
                    column.TableDataLinkObjects = DataLinkObjectExtendedList;
            }
            return ret;
        }
        #endregion
    }
}
