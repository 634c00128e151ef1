/*
 * Describes one link to an object by ID, type and subtype, with an optional icon, a list name, a
 * count, importance and child flags, and a Sort value for ordering.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;

namespace Brivitro.Repository.EntityFrameworkModel.Models.Query
{
    public class LinkQueryModel : ILink, IObjectTypeSortable
    {
        public int? IconId { get; set; }
        public int ObjectId { get; set; }
        public string ObjectType { get; set; }
        public string SubType { get; set; }
        public string ListName { get; set; }
        public int Count { get; set; }
        public bool IsImportant { get; set; }
        public bool IsChild { get; set; }
        public int Sort { get; set; }
    }
}
