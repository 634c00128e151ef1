using Brivitro.Shared.Enums;

namespace Brivitro.DataProcessing.CustomFields
{
    /// <summary>
    /// Adds an id, an optional database class and a title to an object that carries custom fields.
    /// </summary>
    public interface IExtendedSupportsCustomFieldsForExport : ISupportsCustomFields
    {
        int Id { get; }
        SharedDatabaseClassEnum.DatabaseClass? DatabaseClass { get; }
        string Title { get; }
    }
}
