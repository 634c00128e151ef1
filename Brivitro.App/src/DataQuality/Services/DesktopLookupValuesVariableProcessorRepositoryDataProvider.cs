/*
 * Answers two lookup questions for variable processing from the metadata store. It finds the
 * lookup linked to a column and lists the approved values of a lookup, so a caller can chain them:
 * column id, then lookup id, then allowed values.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Collections.Generic;
using System.Linq;
using Brivitro.DataQuality.Interfaces;
using Brivitro.Shared.Enums;

namespace Brivitro.App.DataQuality.Services
{
    public class DesktopLookupValuesVariableProcessorRepositoryDataProvider : ILookupValuesVariableProcessorRepositoryDataProvider
    {
        private readonly App.Data.MetadataServer.IUnitOfWork unitOfWork;

        public DesktopLookupValuesVariableProcessorRepositoryDataProvider(App.Data.MetadataServer.IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        /// <summary>
        /// Returns null both when no column has this id (FirstOrDefault over no rows) and when the
        /// column exists without a linked lookup. Callers cannot tell these two cases apart.
        /// </summary>
        public int? GetLinkedLookupId(int columnId)
        {
            return unitOfWork.Column.Query()
                .Where(column => column.ColumnId == columnId)
                .Select(column => column.LookupId)
                .FirstOrDefault();
        }

        /// <summary>
        /// Only values stored as approved (the character of the Approved code) are returned; an unknown
        /// lookup id gives an empty list, not an error.
        /// </summary>
        public List<string> GetLookupApprovedValues(int lookupId)
        {
            // Status is compared as a string, so the enum member is cast to its char and then
            // turned into a one-character string to match the stored form.
            return unitOfWork.LookupValues.Query()
                .Where(lookupValue => lookupValue.LookupId == lookupId && lookupValue.Status == ((char)Brivitro.Model.Enums.LookupValueStatusEnum.LookupValueStatus.Approved).ToString())
                .Select(lookupValue => lookupValue.Value)
                .ToList();
        }
    }
}
