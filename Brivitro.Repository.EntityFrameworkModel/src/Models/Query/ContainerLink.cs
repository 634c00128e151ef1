/*
 * Identifies a linked object by type and ID, with a flag marking it important.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;

namespace Brivitro.Repository.EntityFrameworkModel.Models.Query
{
    public class ContainerLink : ILink, IObjectType
    {
        public string ObjectType { get; set; }
        public int ObjectId { get; set; }
        public bool IsImportant { get; set; }
    }
}
