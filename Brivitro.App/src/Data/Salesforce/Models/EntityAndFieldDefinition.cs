namespace Brivitro.App.Data.Salesforce.Models
{
    /// <summary>
    /// A record of the Tooling API's EntityDefinition or FieldDefinition object, as far as the
    /// description import reads it: the object's or field's API name and its description.
    /// </summary>
    public class EntityAndFieldDefinition
    {
        public string QualifiedApiName { get; set; }

        public string Name => QualifiedApiName;

        public string Description { get; set; }
    }
}
