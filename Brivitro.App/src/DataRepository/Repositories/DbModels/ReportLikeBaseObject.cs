/*
 * Base for report-like objects whose related data is loaded on demand from the repository. The
 * constructor copies the plain row fields and sets up lazy loaders, so nothing is queried until a
 * property is first read. Columns and parameters, when loaded, are each given the same data link
 * list, which is itself loaded once.
 */
using System;
using System.Collections.Generic;
using Brivitro.App.DataRepository.Models;
using Brivitro.Model.Data.Glossary;
using Brivitro.Model.Data.Reports;

namespace Brivitro.App.DataRepository.Repositories.DbModels
{
    abstract class ReportLikeBaseObject : BaseObject
    {
        #region fields

        /// <summary>
        /// Loaded at most once and shared by every column and parameter this object returns.
        /// </summary>
        private readonly Lazy<IList<DataLinkObjectExtended>> dataLinkObjectExtendedList;
        #endregion

        #region properties

        protected override Lazy<IList<ITerm>> LinkedTermsList { get; }
        protected override Lazy<IList<IDomain>> LinkedDomainsList { get; }
        protected override Lazy<IList<IArea>> LinkedAreasList { get; }
        protected Lazy<IList<IColumn>> ColumnsList { get; }
        public IList<IColumn> Columns => ColumnsList.Value;
        protected Lazy<IList<IParameter>> ParametersList { get; }
        public IList<IParameter> Parameters => ParametersList.Value;
        public string ExternalId { get; }
        public string URL { get; }
        public string EmbedURL { get; }
        public IList<DataLinkObjectExtended> DataLinkObjectExtendedList => dataLinkObjectExtendedList.Value;

        #endregion

        protected ReportLikeBaseObject(DbRepository repository, ReportObject row) : base(repository, row)
        {
            dataLinkObjectExtendedList = new Lazy<IList<DataLinkObjectExtended>>(() => repository.GetReportLikeObjectDataLinks(Id));
            Description = repository.OtherFields.GetDescription(row);
            ExternalId = row.ExternalId;
            URL = row.Url;
            EmbedURL = row.EmbedUrl;
            ColumnsList = new Lazy<IList<IColumn>>(() => GetColumns());
            // Each lambda reads Id and ObjectType when first evaluated, not when built, so derived
            // types see their own ObjectType.
            LinkedTermsList = new Lazy<IList<ITerm>>(() => repository.GetObjectLinkedTerms(Id, this.ObjectType));
            ParametersList = new Lazy<IList<IParameter>>(() => GetParameters());
            LinkedDomainsList = new Lazy<IList<IDomain>>(() => repository.GetObjectLinkedDomains(Id, this.ObjectType));
            LinkedAreasList = new Lazy<IList<IArea>>(() => repository.GetObjectLinkedAreas(Id, this.ObjectType));
        }

        #region private functions

        /// <summary>
        /// Returns null unchanged; otherwise reading DataLinkObjectExtendedList here forces the
        /// data links to load before columns are handed out.
        /// </summary>
        private IList<IColumn> GetColumns()
        {
            var ret = repository.GetColumnsIfNotExcludedFromReportLikeObject(Id, ObjectType);
            if (ret != null)
            {
                // Every column gets the same list instance, not a copy.
                foreach (var column in ret)
                    column.TableDataLinkObjects = DataLinkObjectExtendedList;
            }
            return ret;
        }

        private IList<IParameter> GetParameters()
        {
            // Items are parameters, though the loop names them column; they receive the procedure
            // data link slot rather than the table one.
            var ret = repository.GetReportLikeObjectParameters(Id, ObjectType);
            if (ret != null)
            {
                foreach (var column in ret)
                    column.ProcedureDataLinkObjects = DataLinkObjectExtendedList;
            }
            return ret;
        }
        #endregion
    }
}
