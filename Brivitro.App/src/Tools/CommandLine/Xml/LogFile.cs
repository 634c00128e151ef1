using System.Xml.Serialization;
using Brivitro.Import.Tools.CommandLine.Common;

namespace Brivitro.App.Tools.CommandLine.Xml
{
    /// <summary>
    /// Where the run writes its log. The path may hold the placeholders {DateTime:format},
    /// {BrivitroAppData} and {MyDocuments}, and a relative path is taken from the commands file's folder.
    /// </summary>
    public class LogFile
    {
        [XmlElement]
        public string Path { get; set; }

        /// <summary>
        /// An alternative path, kept as a comment in the file for the user to switch to.
        /// </summary>
        [XmlElement]
        public XmlCommentObject PathAlternative { get; set; }
    }
}
