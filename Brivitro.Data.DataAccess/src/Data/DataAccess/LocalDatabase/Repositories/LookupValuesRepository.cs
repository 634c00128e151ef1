/*
 * Reads lookup values from the local database through its Entity Framework context, turning stored
 * rows into LookupValueObject items and counting a lookup's values by status. Statuses are
 * compared and parsed as one-character codes built once from the enum. Each row's positional
 * custom field slots are copied onto the result by field name.
 */
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Model.Data.Lookups;
using Brivitro.Model.Enums;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Data.DataAccess.LocalDatabase.Repositories
{
    /// <summary>
    /// The values of lookups. A value's status is stored as the one-character code of its
    /// LookupValueStatus.
    /// </summary>
    public sealed class LookupValuesRepository : Repository<LookupsValues>, ILookupValuesRepository
    {
        /// <summary>
        /// Casting the enum value to char gives its code; both strings are built once and reused by
        /// every count query.
        /// </summary>
        private static readonly string ForReviewStatus = ((char)LookupValueStatusEnum.LookupValueStatus.ForReview).ToString();
        private static readonly string ApprovedStatus = ((char)LookupValueStatusEnum.LookupValueStatus.Approved).ToString();

        public LookupValuesRepository(RepositoryDbContext context) : base(context) { }

        /// <summary>
        /// The values of the lookup with their custom field values; a custom field without a value
        /// is left out.
        /// </summary>
        public IList<LookupValueObject> GetByLookupId(int lookupId)
        {
            // ToList loads the rows first, so ToLookupValueObject, a plain method, runs in memory
            // over them rather than inside the query; no matching rows give an empty list.
            return table.Where(value => value.LookupId == lookupId).ToList()
                .Select(ToLookupValueObject)
                .ToList();
        }

        public int GetLookupValuesForReviewCounter(int lookupId)
        {
            // Only rows whose stored status equals the one-character code exactly are counted.
            return table.Count(value => value.LookupId == lookupId && value.Status == ForReviewStatus);
        }

        public int GetApprovedLookupValuesCounter(int lookupId)
        {
            return table.Count(value => value.LookupId == lookupId && value.Status == ApprovedStatus);
        }

        /// <summary>
        /// Reads a stored status code; a missing or unknown code counts as for review.
        /// </summary>
        private static LookupValueStatusEnum.LookupValueStatus ToStatus(string statusCode)
        {
            // Only the first character is read, and Enum.IsDefined gets its character code as an
            // int; null, empty or undefined codes fall through to ForReview.
            if (!string.IsNullOrEmpty(statusCode)
                && System.Enum.IsDefined(typeof(LookupValueStatusEnum.LookupValueStatus), (int)statusCode[0]))
            {
                return (LookupValueStatusEnum.LookupValueStatus)statusCode[0];
            }
            return LookupValueStatusEnum.LookupValueStatus.ForReview;
        }

        private static LookupValueObject ToLookupValueObject(LookupsValues value)
        {
            var lookupValue = new LookupValueObject
            {
                Id = value.ValueId,
                LookupId = value.LookupId,
                Value = value.Value,
                Title = value.Title,
                Description = value.Description,
                MapTo = value.MapTo,
                ValueStatus = ToStatus(value.Status),
                CreationDate = value.CreationDate,
                CreatedBy = value.CreatedBy,
                LastModificationDate = value.LastModificationDate,
                ModifiedBy = value.ModifiedBy
            };
            // Each slot's index gives its field name through GetFieldName; e.g. Fields of [x,
            // null, z] sets the fields for indexes 0 and 2 and skips 1.
            for (int index = 0; index < value.Fields.Length; index++)
            {
                if (value.Fields[index] != null)
                {
                    lookupValue.SetField(LookupValueObject.GetFieldName(index), value.Fields[index], true);
                }
            }
            return lookupValue;
        }
    }
}
