/*
 * Extends a feedback link with display details of the linked object: its schema, name, title,
 * path, status, subtype and icon, and its parent's schema, name, type and id.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces
{
    public interface ILinkObjectBase : IFeedbackLink
    {
        /// <summary>
        /// HasPermission and IsPrimaryKey expose only getters, so implementers have to supply these
        /// values themselves instead of accepting assignment through this interface.
        /// </summary>
        public bool HasPermission { get; }
        public string Schema { get; set; }
        public string Name { get; set; }
        public string Title { get; set; }
        public string Source { get; set; }
        public string Status { get; set; }
        public string Subtype { get; set; }
        public string Path { get; set; }
        public string ParentSchema { get; set; }
        public string ParentName { get; set; }
        public int? IconId { get; set; }
        public string ParentType { get; set; }
        public int? ParentObjectId { get; set; }
        public bool? IsPrimaryKey { get; }
        public int? ContainerId { get; set; }
    }
}
