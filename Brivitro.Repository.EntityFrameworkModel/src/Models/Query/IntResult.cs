/*
 * Wraps one integer query result whose value can be set only during initialization.
 */
namespace Brivitro.Repository.EntityFrameworkModel.Models.Query
{
    public class IntResult
    {
        public int Result { get; init; }
    }
}
