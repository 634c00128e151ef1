/*
 * Wraps a TableObject row from a DbRepository as an IDataChangeTracking model; all behaviour comes
 * from TableLikeBaseObject, since nothing is added here.
 */
using Brivitro.Model.Data.Tables.Tables;
using Brivitro.App.DataRepository.Models.Aggregates;
using Brivitro.App.Helpers;
using Brivitro.App.DataRepository.Models;

namespace Brivitro.App.DataRepository.Repositories.DbModels
{
    internal class DataChangeTracking : TableLikeBaseObject, IDataChangeTracking, ICustomFieldsContainer, IHasLinkedTerms, IHasLinkedDomains, IHasLinkedAreas
    {
        /// <summary>
        /// Hands repository and row unchanged to the base constructor and does no checking of its
        /// own.
        /// </summary>
        public DataChangeTracking(DbRepository repository, TableObject row) : base(repository, row)
        {
        }
    }
}
