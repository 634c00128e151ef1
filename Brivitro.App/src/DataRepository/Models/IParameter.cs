/*
 * Cloneable routine parameter with a name, description, mode, data type, custom fields and linked
 * terms.
 */
using Brivitro.App.DataRepository.Models.Aggregates;
using Brivitro.Model.Data.Glossary;
using System;
using System.Collections.Generic;

namespace Brivitro.App.DataRepository.Models
{
    public interface IParameter : IModel, ICloneable, ICustomFieldsContainer, IHasLinkedTerms
    {
        string Name { get; }
        string Description { get; }
        string Mode { get; }
        string DataType { get; }
        /// <summary>
        /// Unlike the other members, this list has a setter, so callers can assign or replace the
        /// extended data links after the parameter object exists.
        /// </summary>
        public IList<DataLinkObjectExtended> ProcedureDataLinkObjects { get; set; }
    }
}
