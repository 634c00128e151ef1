/*
 * Wraps an area row as a business area by handing it to the Area base with the Queries database
 * class; one constructor takes a full row and optional area ids, the other a row without
 * description.
 */
using Brivitro.App.DataRepository.Models;
using Brivitro.Model.Data.Areas;
using Brivitro.Shared.Enums;

namespace Brivitro.App.DataRepository.Repositories.DbModels
{
    class BusinessArea : Area, IBusinessArea
    {
        public BusinessArea(DbRepository repository, AreaObject row, bool loadERD, int[] areasIds = null) : base(repository, row, SharedDatabaseClassEnum.DatabaseClass.Queries, loadERD, areasIds)
        {
        }

        /// <summary>
        /// The casts pick the base overload that takes an explicit null description and no area
        /// ids.
        /// </summary>
        public BusinessArea(DbRepository repository, AreaObjectWithoutDescription row, bool loadERD) : base(repository, row, SharedDatabaseClassEnum.DatabaseClass.Queries, (string)null, (int[])null, loadERD)
        {
        }
    }
}
