using System.Xml.Serialization;

namespace Brivitro.Import.Tools.CommandLine.Common;

/// <summary>
/// A database (or site) name with an attribute recording whether it stands for several schemas.
/// </summary>
public class DatabaseModel
{
    [XmlText]
    public string Name { get; set; }
    [XmlAttribute]
    public bool IsMultiple { get; set; }

    public DatabaseModel()
    { }
    public DatabaseModel(string name, bool isMultiple)
    {
        Name = name;
        IsMultiple = isMultiple;
    }
}
