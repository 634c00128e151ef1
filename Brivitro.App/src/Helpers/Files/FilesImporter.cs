using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Brivitro.App.Import.DataLake;
using Brivitro.App.Import.DataLake.Model;
using Brivitro.App.Helpers.FileImport;
using Brivitro.App.Tools.MessageBoxes;
using Brivitro.Shared.Enums;
using DevExpress.XtraSplashScreen;

namespace Brivitro.App.Helpers.Files
{
    /// <summary>
    /// Reads the structure of dropped or chosen files with the importer of their format.
    /// </summary>
    public static class FilesImporter
    {
        /// <summary>
        /// Reads every item, as the given format or, with none given, as the format its extension
        /// (or, for a folder, its _delta_log folder) names. An item that cannot be read gives an
        /// invalid model with the reason, and the result is then not successful; with an owner
        /// form, the reasons are shown in one message.
        /// </summary>
        public static ImportResult ImportItems(List<ImportItem> items, DataLakeTypeEnum.DataLakeType? dataLakeType,
            SharedObjectTypeEnum.ObjectType objectType, SplashScreenManager splashScreenManager, Form owner)
        {
            var result = new ImportResult();
            foreach (var item in items ?? new List<ImportItem>())
            {
                DataLakeTypeEnum.DataLakeType? type = dataLakeType ?? GetDataLakeType(item);
                if (type == null)
                {
                    result.ObjectModels.Add(ObjectModel.Invalid(objectType, DataLakeTypeEnum.DataLakeType.JSON, item.Name,
                        "The file format is not supported."));
                    continue;
                }

                try
                {
                    var models = DataLakeImportFactory.GetDataLakeImport(objectType, type.Value).GetObjects(item);
                    result.ObjectModels.AddRange(models);
                }
                catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is Import.Exceptions.InvalidDataProvidedException)
                {
                    var invalid = ObjectModel.Invalid(objectType, type.Value, item.Name, e.Message);
                    invalid.ImportItem = item;
                    result.ObjectModels.Add(invalid);
                }
            }

            if (!result.Success && owner != null)
            {
                GeneralMessageBoxesHandling.Show("Some files could not be imported.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error,
                    string.Join(Environment.NewLine, result.Errors), owner: owner);
            }
            return result;
        }

        public static DataLakeTypeEnum.DataLakeType? GetDataLakeType(ImportItem item)
        {
            if (item.IsFolder)
            {
                return LocalFolderImportItem.IsDeltaLakeFolder(item.Path) ? DataLakeTypeEnum.DataLakeType.DELTA : null;
            }
            return DataLakeTypeDeterminer.DetermineTypeByFileExtension(item.Name, null, out _);
        }
    }
}
