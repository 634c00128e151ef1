using System.Xml.Serialization;

namespace Brivitro.App.Tools.CommandLine.Xml.Commands.Base
{
    /// <summary>
    /// One command of a .brivitrocmd file. A disabled command stays in the file but is skipped when
    /// the file is run.
    /// </summary>
    public abstract class CommandBase
    {
        [XmlElement]
        public bool IsEnabled { get; set; } = true;
    }
}
