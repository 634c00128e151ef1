using System;
using System.Collections.Generic;
using System.Linq;
using Brivitro.Shared.Enums;
using Brivitro.App.Helpers.FileImport;

namespace Brivitro.App.Import.DataLake.Model
{
    /// <summary>
    /// The structure read from one imported file (or one sheet of a workbook): its name, where it
    /// came from, its fields, and, once saved, the id of the object in the repository. A model
    /// that could not be read is kept with IsValid false and the reason in ErrorMessage.
    /// </summary>
    public class ObjectModel
    {
        public ObjectModel(SharedObjectTypeEnum.ObjectType objectType, DataLakeTypeEnum.DataLakeType dataLakeType)
        {
            ObjectType = objectType;
            DataLakeType = dataLakeType;
        }

        public string Name { get; set; }

        /// <summary>
        /// The name as read from the source, before any renaming.
        /// </summary>
        public string OriginalName { get; set; }

        public string Location { get; set; }

        public SharedObjectTypeEnum.ObjectType ObjectType { get; set; }

        public DataLakeTypeEnum.DataLakeType DataLakeType { get; set; }

        public int? ObjectId { get; set; }

        public bool IsValid { get; set; } = true;

        public string ErrorMessage { get; set; }

        public DateTime? LastModificationDate { get; set; }

        /// <summary>
        /// The item the model was read from; it owns any temporary copy of the file.
        /// </summary>
        public ImportItem ImportItem { get; set; }

        public List<FieldModel> Fields { get; } = new List<FieldModel>();

        /// <summary>
        /// Name and format together, e.g. "orders (CSV)"; a workbook's sheets differ only by it.
        /// </summary>
        public string NameWithType => $"{Name} ({DataLakeType})";

        public IEnumerable<FieldModel> AllFields => Fields.SelectMany(x => x.Flatten());

        public static ObjectModel Invalid(SharedObjectTypeEnum.ObjectType objectType, DataLakeTypeEnum.DataLakeType dataLakeType, string name, string errorMessage)
        {
            return new ObjectModel(objectType, dataLakeType)
            {
                Name = name,
                OriginalName = name,
                IsValid = false,
                ErrorMessage = errorMessage
            };
        }
    }
}
