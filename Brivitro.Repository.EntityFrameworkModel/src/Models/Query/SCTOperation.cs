/*
 * Pairs an operation name with an optional update ID.
 */
namespace Brivitro.Repository.EntityFrameworkModel.Models.Query
{
    public class SCTOperation
    {
        public string Operation { get; set; }
        public int? UpdateId { get; set; }
    }
}
