/*
 * Base for procedure-like objects built from a procedure row. After the base constructor fills the
 * common fields, this constructor sets Description and creates Lazy values for data links, linked
 * terms, parameters, dependencies, linked domains and linked areas, each queried by Id and, where
 * needed, ObjectType. Reading Parameters also loads the data links, because GetParameters attaches
 * that list to every parameter.
 */
using System;
using System.Collections.Generic;
using Brivitro.App.DataRepository.Models;
using Brivitro.Model.Data.Glossary;
using Brivitro.Model.Data.Procedures.Procedures;

namespace Brivitro.App.DataRepository.Repositories.DbModels
{
    internal abstract class ProcedureLikeBaseObject : BaseObject
    {
        private readonly Lazy<IList<DataLinkObjectExtended>> dataLinkObjectExtendedList;

        protected override Lazy<IList<ITerm>> LinkedTermsList { get; } 
        protected override Lazy<IList<IDomain>> LinkedDomainsList { get; } 
        protected override Lazy<IList<IArea>> LinkedAreasList { get; }
        protected Lazy<IList<IParameter>> ParametersList { get; }
        public IList<IParameter> Parameters { get { return ParametersList.Value; } }
        protected Lazy<IDependencies> DependenciesList { get; }
        public IDependencies Dependencies { get { return DependenciesList.Value; } }
        public IList<DataLinkObjectExtended> DataLinkObjectExtendedList => dataLinkObjectExtendedList.Value;

        protected ProcedureLikeBaseObject(DbRepository repository, ProcedureObject row) : base(repository, row)
        {
            // Data links are loaded once and shared by all parameters of this object.
            dataLinkObjectExtendedList = new Lazy<IList<DataLinkObjectExtended>>(() => this.repository.GetProcedureLikeObjectDataLinks(Id));
            // Needed here because the base extended-row constructor leaves Description unset.
            Description = this.repository.OtherFields.GetDescription(row);
            
            LinkedTermsList = new Lazy<IList<ITerm>>(() =>
            {
                return this.repository.GetObjectLinkedTerms(Id, ObjectType);
            });
            // Deferred to GetParameters so that the data links are attached before the list is
            // returned.
            ParametersList = new Lazy<IList<IParameter>>(() => GetParameters());
            DependenciesList = new Lazy<IDependencies>(() =>
            {
                return this.repository.GetProcedureLikeObjectDependencies(Id, ObjectType);
            });
            LinkedDomainsList = new Lazy<IList<IDomain>>(() =>
            {
                return this.repository.GetObjectLinkedDomains(Id, ObjectType);
            });
            LinkedAreasList = new Lazy<IList<IArea>>(() => {
                return this.repository.GetObjectLinkedAreas(Id, ObjectType);
            });
        }

        private IList<IParameter> GetParameters()
        {
            var parameters = repository.GetProcedureLikeObjectParameters(Id, ObjectType);
            // A null result is returned unchanged, with no data links loaded.
            if (parameters != null)
            {
                foreach (var item in parameters)
                {
                    // Reading the property forces the data-link Lazy on the first pass, and every
                    // parameter receives the same list instance.
                    item.ProcedureDataLinkObjects = DataLinkObjectExtendedList;
                }
            }

            return parameters;
        }
    }
}
