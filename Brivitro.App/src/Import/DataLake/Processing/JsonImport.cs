/*
 * Derives one ObjectModel from JSON content. GetObjectsFromStream loads every top-level value and
 * unwraps a single top-level array into its items. It then passes the records to AddFields, which
 * merges their properties by name into one field tree, with types from GetTypeName. Nested objects
 * and arrays of objects recurse into the field's children. As an iterator, GetObjectsFromStream
 * reads the stream only when it is enumerated.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Brivitro.App.Import.DataLake.Model;
using Brivitro.Shared.Enums;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Brivitro.App.Import.DataLake.Processing
{
    /// <summary>
    /// Reads a JSON document (an object, or an array of objects) or JSON lines (one object a
    /// line). The fields are the union of the properties of all records; nested objects, and
    /// arrays of objects, give child fields.
    /// </summary>
    public class JsonImport : DataLakeImportBase, IStreamableDataLakeImport
    {
        public JsonImport(SharedObjectTypeEnum.ObjectType objectType) : base(objectType)
        {
        }

        public override DataLakeTypeEnum.DataLakeType DataLakeType => DataLakeTypeEnum.DataLakeType.JSON;

        protected override IEnumerable<ObjectModel> GetObjectsFromFile(FileInfo file)
        {
            using var stream = file.OpenRead();
            // ToList runs the iterator while the stream is still open.
            return GetObjectsFromStream(stream).ToList();
        }

        public IEnumerable<ObjectModel> GetObjectsFromStream(Stream stream)
        {
            var records = new List<JToken>();
            using (var streamReader = new StreamReader(stream))
            using (var jsonReader = new JsonTextReader(streamReader) { SupportMultipleContent = true })
            {
                while (jsonReader.Read())
                {
                    // JToken.Load consumes the whole value at the reader's position and leaves the
                    // reader at its end, so the next Read starts the next record.
                    records.Add(JToken.Load(jsonReader));
                }
            }

            // A single top-level array holds the records.
            if (records.Count == 1 && records[0] is JArray array)
            {
                // Array items that are not objects are kept, but they give no fields, because
                // AddFields only looks at objects.
                records = array.ToList();
            }

            var model = NewModel();
            AddFields(model.Fields, null, records);
            yield return model;
        }

        private static void AddFields(List<FieldModel> fields, FieldModel parent, IEnumerable<JToken> records)
        {
            foreach (var property in records.OfType<JObject>().SelectMany(x => x.Properties()))
            {
                // Fields are matched by exact, case-sensitive name within the current level.
                var field = fields.FirstOrDefault(x => x.Name == property.Name);
                string type = GetTypeName(property.Value);
                if (field == null)
                {
                    field = parent == null ? new FieldModel(property.Name, type) : parent.AddChild(property.Name, type);
                    // A new field starts as not nullable. Only a JSON null value below makes it
                    // nullable; a property that is absent from some records does not.
                    field.Nullable = false;
                    if (parent == null)
                    {
                        fields.Add(field);
                    }
                }
                else if (field.DataType == "null")
                {
                    // A field first seen only as null takes the first real type that follows.
                    field.DataType = type;
                }
                else if (type != "null" && field.DataType != type)
                {
                    // The only widening is integer to number, so 1 then 2.5 gives "number". Any
                    // other conflict, including number then integer, keeps the first type.
                    field.DataType = field.DataType == "integer" && type == "number" ? "number" : field.DataType;
                }

                if (property.Value.Type == JTokenType.Null)
                {
                    field.Nullable = true;
                }

                var nested = property.Value switch
                {
                    JObject nestedObject => new[] { (JToken)nestedObject },
                    JArray nestedArray => nestedArray.OfType<JObject>().Cast<JToken>().ToArray(),
                    _ => null
                };
                if (nested != null && nested.Length > 0)
                {
                    AddFields(field.Children, field, nested);
                }
            }
        }

        private static string GetTypeName(JToken token)
        {
            // Date tokens come from strings that the reader parsed as dates. Every type without a
            // case of its own, such as String, gives "string".
            return token.Type switch
            {
                JTokenType.Object => "object",
                JTokenType.Array => "array",
                JTokenType.Integer => "integer",
                JTokenType.Float => "number",
                JTokenType.Boolean => "boolean",
                JTokenType.Date => "datetime",
                JTokenType.Null => "null",
                _ => "string"
            };
        }
    }
}
