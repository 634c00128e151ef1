/*
 * Maps a pipeline component element with its properties, connections, inputs and outputs, plus
 * FullPath, FileName and IsLineageCreated, which have no XML attribute. GetName and GetFullPath
 * normalize their property in place. InitializeColumns uses GetFullPath to stamp each input column
 * with ParentExternalId, and each output column with ExternalId and ParentExternalId. FullPath
 * must be set before InitializeColumns runs; otherwise every ID is built from an empty path.
 */
using Brivitro.Shared.Enums;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Brivitro.SSISConnector.DtsxParser.XmlModels.Tasks
{
    [XmlType(TypeName = "PipelineComponentType", Namespace = "www.microsoft.com/SqlServer/Dts")]
    public class PipelineComponent
    {
        [XmlArray(ElementName = "properties", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [XmlArrayItem(ElementName = "property", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public List<PipelineProperty> Properties { get; set; }

        [XmlArray(ElementName = "connections", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [XmlArrayItem(ElementName = "connection", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public List<PipelineComponentConnection> ComponentConnections { get; set; }

        [XmlArray(ElementName = "inputs", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [XmlArrayItem(ElementName = "input", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public List<PipelineComponentInput> ComponentInput { get; set; }

        [XmlArray(ElementName = "outputs", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [XmlArrayItem(ElementName = "output", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public List<PipelineComponentOutput> ComponentOutput { get; set; }

        [XmlAttribute(AttributeName = "componentClassID", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ComponentClassId { get; set; }

        [XmlAttribute(AttributeName = "refId", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string RefId { get; set; }

        [XmlAttribute(AttributeName = "contactInfo", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ContactInfo { get; set; }

        [XmlAttribute(AttributeName = "description", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Description { get; set; }

        [XmlAttribute(AttributeName = "name", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Name { get; set; }

        [XmlAttribute(AttributeName = "usesDispositions", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string UsesDispositions { get; set; }

        public bool IsLineageCreated { get; set; }

        public string FullPath { get; set; }

        public string FileName { get; set; }

        /// <summary>
        /// Turns a null Name into an empty string and keeps only the first 500 characters of a
        /// longer one. The result is written back to Name, so the first call changes the stored
        /// value.
        /// </summary>
        public string GetName()
        {
            if (Name == null)
            {
                Name = string.Empty;
            }
            if (Name.Length > 500)
            {
                Name = Name.Substring(0, 500);
            }
            return Name;
        }

        /// <summary>
        /// Same normalization as GetName applied to FullPath: null becomes empty, text over 500
        /// characters keeps its first 500, and the result is stored back.
        /// </summary>
        public string GetFullPath()
        {
            if (FullPath == null)
            {
                FullPath = string.Empty;
            }
            if (FullPath.Length > 500)
            {
                FullPath = FullPath.Substring(0, 500);
            }
            return FullPath;
        }

        /// <summary>
        /// Joins the normalized path and the column name with a dot: FullPath Pkg\Flow\Source and
        /// column Id give Pkg\Flow\Source.Id. Only the path is capped, so the result can run to 501
        /// characters plus the name's length.
        /// </summary>
        public string GetColumnExternalId(string columnName)
        {
            return GetFullPath() + "." + columnName;
        }

        /// <summary>
        /// Input columns are stamped before output columns; each pass skips inputs or outputs with
        /// no column container.
        /// </summary>
        public void InitializeColumns()
        {
            InitializeInputColumns();
            InitializeOutputColumns();
        }

        private void InitializeInputColumns()
        {
            if (this.ComponentInput != null)
            {
                foreach (PipelineComponentInput input in this.ComponentInput)
                {
                    if (input.InputColumns?.InputColumn != null)
                    {
                        foreach (InputColumn inputColumn in input.InputColumns.InputColumn)
                        {
                            // Input columns get only the parent ID; their own ExternalId is not
                            // set here.
                            inputColumn.ParentExternalId = this.GetFullPath();
                        }
                    }
                }
            }
        }

        private void InitializeOutputColumns()
        {
            if (this.ComponentOutput != null)
            {
                foreach (PipelineComponentOutput output in this.ComponentOutput)
                {
                    if (output.OutputColumns?.OutputColumn != null)
                    {
                        foreach (OutputColumn outputColumn in output.OutputColumns.OutputColumn)
                        {
                            // A null column Name gives an ID ending in a dot, such as Pkg\Flow.,
                            // and two columns with the same name in one component get the same ID.
                            outputColumn.ExternalId = this.GetColumnExternalId(outputColumn.Name);
                            outputColumn.ParentExternalId = this.GetFullPath();
                        }
                    }
                }
            }
        }
    }
}
