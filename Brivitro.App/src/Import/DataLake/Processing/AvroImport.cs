/*
 * Reads only the writer's schema from the container, closing the reader before any model is built,
 * and yields a single object model named after the top-level schema. Each record field becomes a
 * field model through ToField, which calls itself for nested records. Unwrap strips a null branch,
 * and GetRecord finds a record behind arrays and maps.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Avro;
using Avro.File;
using Avro.Generic;
using Brivitro.App.Import.DataLake.Model;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Import.DataLake.Processing
{
    /// <summary>
    /// Reads the schema kept in an Avro object container file. A record's fields are the fields;
    /// nested records (also inside arrays, maps and unions) give child fields, and a union with
    /// null makes a field nullable.
    /// </summary>
    public class AvroImport : DataLakeImportBase, IStreamableDataLakeImport
    {
        public AvroImport(SharedObjectTypeEnum.ObjectType objectType) : base(objectType)
        {
        }

        public override DataLakeTypeEnum.DataLakeType DataLakeType => DataLakeTypeEnum.DataLakeType.AVRO;

        protected override IEnumerable<ObjectModel> GetObjectsFromFile(FileInfo file)
        {
            using var stream = file.OpenRead();
            // GetObjectsFromStream is an iterator that reads nothing until it is enumerated, so
            // the list is built here while the file is still open.
            return GetObjectsFromStream(stream).ToList();
        }

        public IEnumerable<ObjectModel> GetObjectsFromStream(Stream stream)
        {
            Schema schema;
            using (var reader = DataFileReader<GenericRecord>.OpenReader(stream))
            {
                schema = reader.GetSchema();
            }

            // An unnamed top-level schema gives a null name.
            var model = NewModel((schema as NamedSchema)?.Name);
            // A top-level schema that is not a record, even after its null branch is dropped,
            // gives a model with no fields.
            if (Unwrap(schema, out _) is RecordSchema record)
            {
                foreach (var field in record.Fields)
                {
                    model.Fields.Add(ToField(field, null));
                }
            }
            yield return model;
        }

        private static FieldModel ToField(Field field, FieldModel parent)
        {
            Schema schema = Unwrap(field.Schema, out bool nullable);
            // A logical type keeps its logical name, such as "timestamp-millis". Otherwise the tag
            // is lowercased: String gives "string", and a union of several types gives "union".
            string typeName = schema is LogicalSchema logical ? logical.LogicalTypeName : schema.Tag.ToString().ToLowerInvariant();
            // AddChild attaches the child to its parent, so the return value of the recursive call
            // below is not needed.
            var model = parent == null ? new FieldModel(field.Name, typeName) : parent.AddChild(field.Name, typeName);
            model.Nullable = nullable;
            model.Description = field.Documentation;

            if (GetRecord(schema) is RecordSchema record)
            {
                foreach (var child in record.Fields)
                {
                    ToField(child, model);
                }
            }
            return model;
        }

        /// <summary>
        /// The schema without its null branch; a union of several other types stays a union.
        /// </summary>
        private static Schema Unwrap(Schema schema, out bool nullable)
        {
            nullable = false;
            if (schema is UnionSchema union)
            {
                // ["null","string"] gives string and nullable; ["null","string","int"] stays a
                // union but is still nullable.
                nullable = union.Schemas.Any(x => x.Tag == Schema.Type.Null);
                var others = union.Schemas.Where(x => x.Tag != Schema.Type.Null).ToList();
                if (others.Count == 1)
                {
                    return others[0];
                }
            }
            return schema;
        }

        private static RecordSchema GetRecord(Schema schema)
        {
            // Arrays and maps are followed through their item and value schemas with any null
            // branch stripped, so an array of records, or of nullable records, yields the record's
            // fields as children. The nullability of the array's items is not kept.
            return schema switch
            {
                RecordSchema record => record,
                ArraySchema array => GetRecord(Unwrap(array.ItemSchema, out _)),
                MapSchema map => GetRecord(Unwrap(map.ValueSchema, out _)),
                _ => null
            };
        }
    }
}
