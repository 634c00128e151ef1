/*
 * Wraps one parameter row of a procedure or report, copying its plain fields at construction and
 * loading custom fields and linked terms lazily from the repository on first read. Linked terms
 * also depend on ProcedureDataLinkObjects, which callers set after construction.
 */
using Brivitro.App.DataRepository.Models;
using Brivitro.App.DataRepository.Models.Aggregates;
using Brivitro.DataProcessing.CustomFields;
using Brivitro.Model.Data.Glossary;
using Brivitro.Model.Data.Procedures.Parameters;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.App.DataRepository.Repositories.DbModels
{
    internal class Parameter : IParameter, ICustomFieldsContainer, IHasLinkedTerms
    {
        private readonly DbRepository repository;
        private readonly Lazy<IList<ICustomField>> customFields;
        private readonly Lazy<IList<ITerm>> linkedTerms;

        public int Id { get; private set; }
        public int ParentObjectId { get; private set; }
        public string Name { get; private set; }
        public string Description { get; private set; }
        public string Mode { get; private set; }
        public string DataType { get; private set; }
        public IList<ICustomField> CustomFields => customFields.Value;
        public IList<ITerm> LinkedTerms => linkedTerms.Value;
        public IList<DataLinkObjectExtended> ProcedureDataLinkObjects { get; set; }

        public Parameter(DbRepository repository, ParameterObject row)
        {
            this.repository = repository;
            Id = row.ParameterId;
            // The procedure id wins when both ids are set; with neither, ParentObjectId stays 0.
            if (row.ProcedureId != null)
                ParentObjectId = row.ProcedureId.Value;
            else if (row.ReportId != null)
                ParentObjectId = row.ReportId.Value;
            Name = row.Name;
            Description = this.repository.OtherFields.GetDescription(row);
            Mode = row.ParameterMode;
            // DataType is null unless the data type field is selected in the repository's
            // other-field options.
            DataType = this.repository.OtherFields.IsSelected(Tools.Export.OtherFieldEnum.OtherField.DataType) ? row.Datatype : null;
            customFields = new Lazy<IList<ICustomField>>(() => this.repository.GetCustomFields().Where(x => x.ParameterVisibility).Select(x => new CustomField(row, x)).ToList<ICustomField>());
            // Runs on the first read of LinkedTerms and reads ProcedureDataLinkObjects at that
            // moment, so that property must be set beforehand, and later changes to it have no
            // effect.
            linkedTerms = new Lazy<IList<ITerm>>(() => this.GetParameterLinkedTerms());
        }

        private IList<ITerm> GetParameterLinkedTerms()
        {
            return repository.GetParameterLinkedTerms(ParentObjectId, Id, ProcedureDataLinkObjects);
        }

        public object Clone()
        {
            return MemberwiseClone();
        }

    }
}
