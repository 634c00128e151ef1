using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Brivitro.App.Import.DataLake.Model;
using Brivitro.App.Helpers.FileImport;
using Brivitro.App.Import.Exceptions;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Import.DataLake.Processing
{
    /// <summary>
    /// Shared reading of a format: a streamable format reads the item's stream, any other reads
    /// its file; each model read is then tied to the item. A read error becomes an
    /// InvalidDataProvidedException naming the item.
    /// </summary>
    public abstract class DataLakeImportBase : IDataLakeImport
    {
        protected DataLakeImportBase(SharedObjectTypeEnum.ObjectType objectType)
        {
            ObjectType = objectType;
        }

        public SharedObjectTypeEnum.ObjectType ObjectType { get; }

        public abstract DataLakeTypeEnum.DataLakeType DataLakeType { get; }

        public IEnumerable<ObjectModel> GetObjects(ImportItem item)
        {
            List<ObjectModel> models;
            try
            {
                models = Read(item).ToList();
            }
            catch (InvalidDataProvidedException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new InvalidDataProvidedException($"The file {item.Name} could not be read as {DataLakeTypeEnum.GetDisplayName(DataLakeType)}: {e.Message}", e);
            }

            foreach (var model in models)
            {
                item.CorrectObjectModelAfterImport(model);
            }
            return models;
        }

        protected virtual IEnumerable<ObjectModel> Read(ImportItem item)
        {
            if (item.IsStream && this is IStreamableDataLakeImport streamable)
            {
                using Stream stream = item.CreateStream();
                return streamable.GetObjectsFromStream(stream).Select(x => Named(x, item)).ToList();
            }

            FileInfo file = item.GetFile();
            return GetObjectsFromFile(file).Select(x => Named(x, item)).ToList();
        }

        protected abstract IEnumerable<ObjectModel> GetObjectsFromFile(FileInfo file);

        protected ObjectModel NewModel(string name = null)
        {
            return new ObjectModel(ObjectType, DataLakeType) { Name = name, OriginalName = name };
        }

        /// <summary>
        /// A model the reader left unnamed takes the item's file name without its extension.
        /// </summary>
        private static ObjectModel Named(ObjectModel model, ImportItem item)
        {
            if (string.IsNullOrEmpty(model.Name))
            {
                model.Name = model.OriginalName = Path.GetFileNameWithoutExtension(item.Name);
            }
            return model;
        }
    }
}
