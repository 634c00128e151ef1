/*
 * Extends the inherited linked-domain data with a report's text fields and the external ids of the
 * report and its folder.
 */
namespace Brivitro.Data.Base.Commands.Parameters.Types
{
    public class Report : ObjectWithLinkedDomainsAreas
    {
        public string Title { get; set; }
        public string Description { get; set; }
        public string DescriptionPlain { get; set; }
        public string ExternalId { get; set; }
        public string FolderExternalId { get; set; }
    }
}
