/*
 * Infers fields from an XML document by treating each child of the root as a record and merging
 * what all the records contain. AddFields adds attributes and child elements through GetOrAdd,
 * which returns the existing field of that name or creates one. It then recurses into complex
 * elements, using all same-named elements as the records of the next level. One model is produced
 * per document.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Brivitro.App.Import.DataLake.Model;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Import.DataLake.Processing
{
    /// <summary>
    /// Reads an XML document whose root element holds the records (its child elements). The fields
    /// are the union of the records' attributes (named with a leading "@") and child elements;
    /// an element that has elements or attributes of its own gives child fields.
    /// </summary>
    public class XmlImport : DataLakeImportBase, IStreamableDataLakeImport
    {
        public XmlImport(SharedObjectTypeEnum.ObjectType objectType) : base(objectType)
        {
        }

        public override DataLakeTypeEnum.DataLakeType DataLakeType => DataLakeTypeEnum.DataLakeType.XML;

        protected override IEnumerable<ObjectModel> GetObjectsFromFile(FileInfo file)
        {
            using var stream = file.OpenRead();
            // ToList runs the iterator while the stream is still open.
            return GetObjectsFromStream(stream).ToList();
        }

        public IEnumerable<ObjectModel> GetObjectsFromStream(Stream stream)
        {
            XDocument document = XDocument.Load(stream);
            var model = NewModel();
            XElement root = document.Root;
            if (root != null)
            {
                var records = root.Elements().ToList();
                // A root without child elements is itself the only record.
                AddFields(model.Fields, null, records.Count > 0 ? records : new List<XElement> { root });
            }
            yield return model;
        }

        private static void AddFields(List<FieldModel> fields, FieldModel parent, IEnumerable<XElement> records)
        {
            foreach (var record in records)
            {
                foreach (var attribute in record.Attributes().Where(x => !x.IsNamespaceDeclaration))
                {
                    // Namespace declarations are not fields. The "@" prefix keeps an attribute
                    // apart from a child element of the same name.
                    GetOrAdd(fields, parent, "@" + attribute.Name.LocalName, "attribute");
                }
                // Grouping by local name merges repeated elements into one field and ignores their
                // namespaces.
                foreach (var group in record.Elements().GroupBy(x => x.Name.LocalName))
                {
                    // One complex occurrence is enough to make the whole group complex.
                    bool isComplex = group.Any(x => x.HasElements || x.Attributes().Any(a => !a.IsNamespaceDeclaration));
                    var field = GetOrAdd(fields, parent, group.Key, isComplex ? "element" : "string");
                    if (isComplex)
                    {
                        // GetOrAdd keeps the type of an existing field, so a field first seen as
                        // plain text is raised to "element" here once a complex occurrence
                        // appears. It never goes back to "string".
                        field.DataType = "element";
                        // All elements of the group become the records of the next level, so their
                        // own children are merged too.
                        AddFields(field.Children, field, group);
                    }
                }
            }
        }

        private static FieldModel GetOrAdd(List<FieldModel> fields, FieldModel parent, string name, string dataType)
        {
            // Lookup is by exact name within the current level's list.
            var field = fields.FirstOrDefault(x => x.Name == name);
            if (field == null)
            {
                // Nested fields are created through parent.AddChild rather than being added to
                // this list.
                field = parent == null ? new FieldModel(name, dataType) : parent.AddChild(name, dataType);
                if (parent == null)
                {
                    fields.Add(field);
                }
            }
            return field;
        }
    }
}
