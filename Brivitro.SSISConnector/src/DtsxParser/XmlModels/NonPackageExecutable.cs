/*
 * XML model of a task or container element in a DTSX package, nested recursively through its child
 * executables. It exposes identity attributes, the ObjectData task payload, Property and
 * PropertyExpression children, and variables. GetExecutableType resolves the type from the
 * attribute or, failing that, from a Property element. Child executables are reachable through two
 * properties that share one list, so both element layouts load into the same place.
 */
using Brivitro.SSISConnector.DtsxParser.Shared;
using Brivitro.SSISConnector.DtsxParser.XmlModels.Tasks;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Brivitro.SSISConnector.DtsxParser.XmlModels
{
    [XmlType(Namespace = "www.microsoft.com/SqlServer/Dts")]
    public class NonPackageExecutable
    {
        /// <summary>
        /// Backing list shared by Executables and Executable.
        /// </summary>
        private List<NonPackageExecutable> executables;

        [XmlAttribute(AttributeName = "refId", Form = XmlSchemaForm.Qualified)]
        public string RefId { get; set; }

        [XmlAttribute(AttributeName = "CreationName", Form = XmlSchemaForm.Qualified)]
        public string CreationName { get; set; }

        [XmlAttribute(AttributeName = "DTSID", Form = XmlSchemaForm.Qualified)]
        public string DTSID { get; set; }

        [XmlAttribute(AttributeName = "Description", Form = XmlSchemaForm.Qualified, Namespace = "www.microsoft.com/SqlServer/Dts")]
        public string Description { get; set; }

        [XmlAttribute(AttributeName = "ObjectName", Form = XmlSchemaForm.Qualified, Namespace = "www.microsoft.com/SqlServer/Dts")]
        public string ObjectName { get; set; }

        [XmlAttribute(AttributeName = "ExecutableType", Form = XmlSchemaForm.Qualified, Namespace = "www.microsoft.com/SqlServer/Dts")]
        public string ExecutableType { get; set; }

        /// <summary>
        /// Maps children wrapped in an Executables element.
        /// </summary>
        [XmlArray(ElementName = "Executables")]
        [XmlArrayItem(ElementName = "Executable", IsNullable = false)]
        public List<NonPackageExecutable> Executables
        {
            get
            {
                return executables;
            }
            set
            {
                executables = value;
            }
        }

        /// <summary>
        /// Maps Executable elements that appear directly, without a wrapper. It reads and writes
        /// the same backing list as Executables, so callers see the children whichever form the XML
        /// used.
        /// </summary>
        [XmlElement(ElementName = "Executable")]
        public List<NonPackageExecutable> Executable
        {
            get
            {
                return this.executables;
            }
            set
            {
                executables = value;
            }
        }

        [XmlElement(ElementName = "ObjectData", Form = XmlSchemaForm.Qualified, Namespace = "www.microsoft.com/SqlServer/Dts")]
        public ExecutableObjectData ObjectData { get; set; }

        [XmlElement(ElementName = "Property")]
        public List<Property> Properties { get; set; }

        [XmlElement(ElementName = "PropertyExpression")]
        public List<PropertyExpression> PropertyExpression { get; set; }

        /// <summary>
        /// Returns the converted attribute value when the attribute exists, else the value of the
        /// first Property named ExecutableType, else null.
        /// </summary>
        public Brivitro.SSISConnector.DtsxParser.Shared.ExecutableType.ExecutableTypeEnum? GetExecutableType()
        {
            if (ExecutableType != null)
            {
                return Brivitro.SSISConnector.DtsxParser.Shared.ExecutableType.ConvertExecutableTypeStringToEnum(ExecutableType);
            }

            // Looks up the property twice, once to test that it exists and once for its value;
            // both take the first match.
            var executableType = Properties.Where(p => p.Name.Equals("ExecutableType")).FirstOrDefault();
            if (executableType != null)
            {
                return Brivitro.SSISConnector.DtsxParser.Shared.ExecutableType.ConvertExecutableTypeStringToEnum(
                    Properties.Where(p => p.Name.Equals("ExecutableType")).Select(p => p.Value).FirstOrDefault());
            }
            return null;
        }

        [XmlArray(ElementName = "Variables")]
        [XmlArrayItem(ElementName = "Variable")]
        public List<Variable> Variables { get; set; }

        /// <summary>
        /// Plain int attributes: when absent, XmlSerializer leaves them at 0.
        /// </summary>
        [XmlAttribute(AttributeName = "LocaleID")]
        public int LocaleID { get; set; }

        [XmlAttribute(AttributeName = "TaskContact")]
        public string TaskContact { get; set; }

        [XmlAttribute(AttributeName = "ThreadHint")]
        public int ThreadHint { get; set; }
    }
}
