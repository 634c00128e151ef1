using Brivitro.Model.Data.SchemaImportsAndChanges;

namespace Brivitro.App.UserControls.SchemaImportsAndChanges.Model
{
    /// <summary>
    /// One import or change of a schema as shown in the imports and changes report.
    /// </summary>
    public class SchemaImportsAndChangesObjectModel : SchemaImportsAndChangesObject
    {
    }
}
