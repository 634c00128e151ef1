/*
 * Wraps one nullable boolean so a query can return true, false or null.
 */
namespace Brivitro.Repository.EntityFrameworkModel.Models.Query
{
    public class BoolResult
    {
        public bool? Result { get; set; }
    }
}
