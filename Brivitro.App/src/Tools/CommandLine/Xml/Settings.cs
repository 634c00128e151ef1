using System.Xml.Serialization;

namespace Brivitro.App.Tools.CommandLine.Xml
{
    /// <summary>
    /// Settings of a whole commands file.
    /// </summary>
    public class Settings
    {
        [XmlElement]
        public LogFile LogFile { get; set; } = new LogFile();
    }
}
