/*
 * Groups, per kind of object, the element that says whether and how it is exported. Every child is
 * created at construction, so code can walk nested settings without null checks even when the file
 * omits an element. Kinds with sub-parts use their own model types, while the others are a plain
 * ExportElementModel.
 */
using System.Xml.Serialization;

namespace Brivitro.App.Tools.CommandLine.Xml.Commands.ExportCommand
{
    /// <summary>
    /// Which kinds of objects (and which of their parts) an export includes.
    /// </summary>
    public class ObjectTypesModel
    {
        [XmlElement]
        public DocumentationObjectTypeModel Documentation { get; set; } = new DocumentationObjectTypeModel();

        [XmlElement]
        public TablesModel Tables { get; set; } = new TablesModel();

        [XmlElement]
        public ViewsModel Views { get; set; } = new ViewsModel();

        [XmlElement]
        public ProceduresModel Procedures { get; set; } = new ProceduresModel();

        /// <summary>
        /// Functions reuse the procedure model, so they offer the same sub-options as procedures.
        /// </summary>
        [XmlElement]
        public ProceduresModel Functions { get; set; } = new ProceduresModel();

        [XmlElement]
        public StructuresModel Structures { get; set; } = new StructuresModel();

        [XmlElement]
        public ExportElementModel ERDs { get; set; } = new ExportElementModel();

        [XmlElement]
        public GlossariesModel Glossaries { get; set; } = new GlossariesModel();

        [XmlElement]
        public SqlQueriesModel SqlQueries { get; set; } = new SqlQueriesModel();

        /// <summary>
        /// Lookups, reports and datasets have no sub-parts, only the settings of
        /// ExportElementModel.
        /// </summary>
        [XmlElement]
        public ExportElementModel Lookups { get; set; } = new ExportElementModel();

        [XmlElement]
        public ExportElementModel Reports { get; set; } = new ExportElementModel();

        [XmlElement]
        public ExportElementModel Datasets { get; set; } = new ExportElementModel();
    }
}
