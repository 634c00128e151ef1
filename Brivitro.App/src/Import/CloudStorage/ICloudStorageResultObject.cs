/*
 * Contract for a cloud storage result: import items ready for streaming, the storage items as
 * strings, and a warning message.
 */
using Brivitro.App.Helpers.FileImport;
using System.Collections.Generic;

namespace Brivitro.App.Import.CloudStorage
{
    public interface ICloudStorageResultObject
    {
        List<ImportItem> GetStreamableImportItems();
        List<string> CloudStorageItems();
        string WarningMessage { get; }
    }
}
