/*
 * Exposes a TableObject row as an IDataset model; this class adds no members, so
 * TableLikeBaseObject supplies all behaviour.
 */
using Brivitro.Model.Data.Tables.Tables;
using Brivitro.App.DataRepository.Models.Aggregates;
using Brivitro.App.DataRepository.Models;
using Brivitro.App.Helpers;

namespace Brivitro.App.DataRepository.Repositories.DbModels
{
    internal class Dataset : TableLikeBaseObject, IDataset, ICustomFieldsContainer, IHasLinkedTerms, IHasLinkedDomains, IHasLinkedAreas
    {
        /// <summary>
        /// Repository and row go straight to the base constructor; nothing is checked here.
        /// </summary>
        public Dataset(DbRepository repository, TableObject row) : base(repository, row)
        {
        }
    }
}
