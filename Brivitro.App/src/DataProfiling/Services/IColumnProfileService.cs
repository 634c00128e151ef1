/*
 * Removes column profiles either by column ids or for one whole database, and inserts new profiles
 * from navigation objects.
 */
using Brivitro.Model.Data.DataProfiling;
using System.Collections.Generic;

namespace Brivitro.App.DataProfiling.Services
{
    public interface IColumnProfileService
    {
        void DeleteColumnProfiles(List<int> columnsIds);
        void DeleteColumnProfiles(int databaseId);

        void InsertColumnProfiles(List<Models.ColumnNavigationObject> columnProfiledDataObject);
    }
}
