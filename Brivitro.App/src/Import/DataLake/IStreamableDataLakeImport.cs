/*
 * Extends the data lake import contract so that object models can be read from an open stream.
 */
using System.Collections.Generic;
using System.IO;
using Brivitro.App.Import.DataLake.Model;

namespace Brivitro.App.Import.DataLake
{
    public interface IStreamableDataLakeImport : IDataLakeImport
    {
        IEnumerable<ObjectModel> GetObjectsFromStream(Stream stream);
    }
}
