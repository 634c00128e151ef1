using System.Xml.Serialization;
using Brivitro.App.Tools.CommandLine.Xml.Commands.Base;
using Brivitro.Import.Tools.CommandLine.Common;

namespace Brivitro.App.Tools.CommandLine.Xml
{
    /// <summary>
    /// Exports documentation of the repository to a file. Each version of the export command
    /// derives from this one.
    /// </summary>
    public abstract class ExportBase : RepositoryCommandBase
    {
        public enum FormatEnum
        {
            NotSet,
            PDF,
            HTML,
            Excel
        }

        [XmlElement]
        public FormatEnum Format { get; set; }

        /// <summary>
        /// Whether an existing file at OutputPath is replaced; otherwise the export fails for it.
        /// </summary>
        [XmlElement]
        public bool Overwrite { get; set; }

        [XmlElement]
        public string TemplatePath { get; set; }

        [XmlElement]
        public string DocumentTitle { get; set; }

        /// <summary>
        /// Path of the file written; may hold a {DateTime:format} placeholder filled at each run.
        /// </summary>
        [XmlElement]
        public string OutputPath { get; set; }

        /// <summary>
        /// Another output path, written to the file as a comment only, for a user to swap in by hand.
        /// </summary>
        [XmlElement]
        public XmlCommentObject OutputPathAlternative { get; set; }
    }
}
