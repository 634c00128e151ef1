/*
 * Presents a repository row as an IDataType model, relying entirely on TableLikeBaseObject for
 * data access and the linked-item interfaces.
 */
using Brivitro.Model.Data.Tables.Tables;
using Brivitro.App.DataRepository.Models;
using Brivitro.App.DataRepository.Models.Aggregates;
using Brivitro.App.Helpers;

namespace Brivitro.App.DataRepository.Repositories.DbModels
{
    internal class DataType : TableLikeBaseObject, IDataType, ICustomFieldsContainer, IHasLinkedTerms, IHasLinkedDomains, IHasLinkedAreas
    {
        /// <summary>
        /// Forwards both arguments to the base constructor unchanged, with no validation here.
        /// </summary>
        public DataType(DbRepository repository, TableObject row) : base(repository, row)
        {
        }
    }
}
