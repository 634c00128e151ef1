using System.Collections.Generic;
using Brivitro.App.Import.DataLake.Model;
using Brivitro.App.Helpers.FileImport;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Import.DataLake
{
    /// <summary>
    /// Reads the structure of one data lake format.
    /// </summary>
    public interface IDataLakeImport
    {
        SharedObjectTypeEnum.ObjectType ObjectType { get; }

        DataLakeTypeEnum.DataLakeType DataLakeType { get; }

        /// <summary>
        /// The structures the item holds (one for most formats, one per sheet for a workbook).
        /// A file that cannot be read as the format throws InvalidDataProvidedException.
        /// </summary>
        IEnumerable<ObjectModel> GetObjects(ImportItem item);
    }
}
