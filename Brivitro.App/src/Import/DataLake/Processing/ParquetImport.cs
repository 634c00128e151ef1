/*
 * Lists the columns of a Parquet file from its schema. A reader is opened on the file stream, and
 * ToField turns each top-level schema field into a FieldModel. GetChildren decides the nesting and
 * GetTypeName the type text. One model is produced per file.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Brivitro.App.Import.DataLake.Model;
using Brivitro.Shared.Enums;
using Parquet;
using Parquet.Schema;

namespace Brivitro.App.Import.DataLake.Processing
{
    /// <summary>
    /// Reads the schema in a Parquet file's footer. Structs give child fields, lists and maps the
    /// fields of their items and values.
    /// </summary>
    public class ParquetImport : DataLakeImportBase
    {
        public ParquetImport(SharedObjectTypeEnum.ObjectType objectType) : base(objectType)
        {
        }

        public override DataLakeTypeEnum.DataLakeType DataLakeType => DataLakeTypeEnum.DataLakeType.PARQUET;

        protected override IEnumerable<ObjectModel> GetObjectsFromFile(FileInfo file)
        {
            using var stream = file.OpenRead();
            // The reader's async API is waited on synchronously, since GetObjectsFromFile is not
            // async.
            var reader = ParquetReader.CreateAsync(stream).GetAwaiter().GetResult();
            try
            {
                var model = NewModel();
                foreach (var field in reader.Schema.Fields)
                {
                    model.Fields.Add(ToField(field, null));
                }
                return new[] { model };
            }
            finally
            {
                // The reader is disposed before the using releases the stream, even when reading
                // the schema throws.
                reader.DisposeAsync().AsTask().GetAwaiter().GetResult();
            }
        }

        private static FieldModel ToField(Field field, FieldModel parent)
        {
            FieldModel model = parent == null ? new FieldModel(field.Name, GetTypeName(field)) : parent.AddChild(field.Name, GetTypeName(field));
            if (field is DataField dataField)
            {
                // Only data fields carry a nullable flag; structs, lists and maps leave Nullable
                // unset.
                model.Nullable = dataField.IsNullable;
            }

            foreach (var child in GetChildren(field))
            {
                ToField(child, model);
            }
            return model;
        }

        private static IEnumerable<Field> GetChildren(Field field)
        {
            return field switch
            {
                StructField structField => structField.Fields,
                ListField listField => listField.Item is StructField item ? item.Fields : Enumerable.Empty<Field>(),
                MapField mapField => new[] { mapField.Key, mapField.Value },
                _ => Enumerable.Empty<Field>()
            };
        }

        private static string GetTypeName(Field field)
        {
            return field switch
            {
                // Text and binary columns are read as ReadOnlyMemory<char> and ReadOnlyMemory<byte>.
                DataField dataField when dataField.ClrType == typeof(System.ReadOnlyMemory<char>) => "string",
                DataField dataField when dataField.ClrType == typeof(System.ReadOnlyMemory<byte>) => "byte[]",
                DataField dataField => dataField.ClrType.Name.ToLowerInvariant(),
                StructField => "struct",
                ListField => "list",
                MapField => "map",
                _ => field.SchemaType.ToString().ToLowerInvariant()
            };
        }
    }
}
