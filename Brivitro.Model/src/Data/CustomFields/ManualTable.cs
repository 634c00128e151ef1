/*
 * Plain holder describing a table within the documentation given by DatabaseId: its schema, name,
 * title, type and subtype as strings, external id, location, links, definition, and the user type
 * stored as Source.
 */
using Brivitro.Shared.Enums;
namespace Brivitro.Model.Data.CustomFields
{
    public class ManualTable
    {
        public int DatabaseId { get; set; }
        public string Schema { get; set; }
        public string Name { get; set; }
        public string Title { get; set; }
        public string ObjectType { get; set; }
        public string Subtype { get; set; }
        public string ExternalId { get; set; }
        public string Location { get; set; }
        public string Url { get; set; }
        public string EmbedUrl { get; set; }
        public string Definition { get; set; }
        public UserTypeEnum.UserType Source { get; set; }
    }
}
