/*
 * Turns a Delta Lake table folder into one ObjectModel. Read resolves the given item to the table
 * folder and checks it. ReadTable then replays the JSON commit files in the log folder in name
 * order to find the last schema. ToField and GetStructFields turn that schema JSON into a field
 * tree, recursing through nested types.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Brivitro.App.Helpers.Files;
using Brivitro.App.Import.DataLake.Model;
using Brivitro.App.Helpers.FileImport;
using Brivitro.App.Import.Exceptions;
using Brivitro.Shared.Enums;
using Newtonsoft.Json.Linq;

namespace Brivitro.App.Import.DataLake.Processing
{
    /// <summary>
    /// Reads a Delta Lake table (a folder with a _delta_log folder). The schema is that of the
    /// last metaData action in the log's commit files; structs give child fields, arrays and maps
    /// the fields of their elements and values.
    /// </summary>
    public class DeltaLakeImport : DataLakeImportBase
    {
        public DeltaLakeImport(SharedObjectTypeEnum.ObjectType objectType) : base(objectType)
        {
        }

        public override DataLakeTypeEnum.DataLakeType DataLakeType => DataLakeTypeEnum.DataLakeType.DELTA;

        protected override IEnumerable<ObjectModel> Read(ImportItem item)
        {
            // A non-folder item is mapped to its table folder by FindDeltaLakeItem. The
            // IsDeltaLakeFolder check then applies in either case, and a failure throws rather
            // than returning an empty model.
            ImportItem tableItem = item.IsFolder ? item : item.FindDeltaLakeItem();
            if (tableItem == null || !LocalFolderImportItem.IsDeltaLakeFolder(tableItem.Path))
            {
                throw new InvalidDataProvidedException($"{item.Name} is not a Delta Lake table (no {LocalFolderImportItem.DELTA_LOG_FOLDER} folder).");
            }
            return new[] { ReadTable(new DirectoryInfo(tableItem.Path)) };
        }

        protected override IEnumerable<ObjectModel> GetObjectsFromFile(FileInfo file)
        {
            // A bare file is wrapped as an import item and goes through the same resolution and
            // checks in Read.
            return Read(new LocalFileImportItem(file.FullName));
        }

        private ObjectModel ReadTable(DirectoryInfo table)
        {
            JObject schema = null;
            string name = table.Name;
            // Only the *.json commit files are read. Delta commit names are zero-padded version
            // numbers, so sorting by name replays them in version order.
            var commits = new DirectoryInfo(Path.Combine(table.FullName, LocalFolderImportItem.DELTA_LOG_FOLDER))
                .GetFiles("*.json")
                .OrderBy(x => x.Name);
            foreach (var commit in commits)
            {
                foreach (var line in File.ReadLines(commit.FullName).Where(x => !string.IsNullOrWhiteSpace(x)))
                {
                    // Each non-blank line is one JSON action. Lines that are not metaData actions
                    // are skipped, and a later metaData overwrites an earlier one, so the last
                    // schema in the log wins.
                    if (JObject.Parse(line)["metaData"] is JObject metaData && metaData["schemaString"] != null)
                    {
                        // schemaString holds the schema as JSON text inside a string, so it is
                        // parsed a second time.
                        schema = JObject.Parse(metaData["schemaString"].ToString());
                        // The table name is taken only when it is a JSON string; a null or absent
                        // name keeps the folder name.
                        name = metaData["name"]?.Type == JTokenType.String ? metaData["name"].ToString() : name;
                    }
                }
            }

            var model = NewModel(name);
            model.Location = table.FullName;
            // With no metaData in the log the table still yields a model, with no fields.
            if (schema != null)
            {
                foreach (var field in schema["fields"]?.OfType<JObject>() ?? Enumerable.Empty<JObject>())
                {
                    model.Fields.Add(ToField(field, null));
                }
            }
            return model;
        }

        private static FieldModel ToField(JObject field, FieldModel parent)
        {
            string name = field["name"]?.ToString();
            JToken type = field["type"];
            // A simple type is a plain string such as "long". A nested type is an object whose own
            // "type" is "struct", "array" or "map", and that word becomes the field's type.
            string typeName = type is JObject complex ? complex["type"]?.ToString() : type?.ToString();
            var model = parent == null ? new FieldModel(name, typeName) : parent.AddChild(name, typeName);
            // Nullable stays null unless the schema gives a boolean.
            model.Nullable = field["nullable"]?.Type == JTokenType.Boolean ? field["nullable"].Value<bool>() : null;
            model.Description = field["metadata"]?["comment"]?.ToString();

            // Children come from the nested type, so an array of structs gets the struct's fields
            // as its own children.
            foreach (var child in GetStructFields(type))
            {
                ToField(child, model);
            }
            return model;
        }

        private static IEnumerable<JObject> GetStructFields(JToken type)
        {
            if (type is not JObject complex)
                return Enumerable.Empty<JObject>();

            // Arrays and maps are unwrapped recursively, so an array of arrays of structs still
            // reaches the struct fields. A map's key type is never looked at.
            return complex["type"]?.ToString() switch
            {
                "struct" => complex["fields"]?.OfType<JObject>() ?? Enumerable.Empty<JObject>(),
                "array" => GetStructFields(complex["elementType"]),
                "map" => GetStructFields(complex["valueType"]),
                _ => Enumerable.Empty<JObject>()
            };
        }
    }
}
