/*
 * Lookup object built from a lookup row: the base constructor fills the common fields, and this
 * constructor adds five Lazy lists keyed by the lookup's Id, namely values, linked terms, linked
 * columns, linked domains and linked areas. Nothing is queried until a list is first read.
 */
using System;
using System.Collections.Generic;
using Brivitro.App.DataRepository.Models;
using Brivitro.Model.Data.Interfaces;
using Brivitro.Model.Data.Lookups;

namespace Brivitro.App.DataRepository.Repositories.DbModels
{
    internal class LookupLikeBaseObject : BaseObject
    {
        private readonly Lazy<IList<ILookupValue>> values;
        private readonly Lazy<IList<IObjectLinkedToLookup>> linkedColumns;

        /// <summary>
        /// Get-only properties assigned in the constructor, filling the abstract slots the base
        /// class reads for LinkedTerms, LinkedDomains and LinkedAreas.
        /// </summary>
        protected override Lazy<IList<ITerm>> LinkedTermsList { get; }
        protected override Lazy<IList<IDomain>> LinkedDomainsList { get; } 
        protected override Lazy<IList<IArea>> LinkedAreasList { get; }

        public IList<ILookupValue> Values { get { return values.Value; } }
        public IList<IObjectLinkedToLookup> LinkedColumns { get { return linkedColumns.Value; } }

        public LookupLikeBaseObject(DbRepository repository, LookupObject row) : base(repository, row)
        {
            values = new Lazy<IList<ILookupValue>>(() =>
            {
                // Values come from GetApprovedLookupValues for this Id.
                return this.repository.GetApprovedLookupValues(Id);
            });
            LinkedTermsList = new Lazy<IList<ITerm>>(() =>
            {
                // Terms use the lookup-specific query, while domains and areas below use the
                // general object queries with ObjectType.
                return this.repository.GetLookupLinkedTerms(Id);
            });
            linkedColumns = new Lazy<IList<IObjectLinkedToLookup>>(() =>
            {
                return this.repository.GetLookupLinkedColumns(Id);
            });
            LinkedDomainsList = new Lazy<IList<IDomain>>(() =>
            {
                return this.repository.GetObjectLinkedDomains(Id, ObjectType);
            });
            LinkedAreasList = new Lazy<IList<IArea>>(() => {
                return this.repository.GetObjectLinkedAreas(Id, ObjectType);
            });
        }
    }
}
