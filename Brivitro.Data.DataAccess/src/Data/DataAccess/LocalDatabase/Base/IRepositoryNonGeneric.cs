namespace Brivitro.Data.DataAccess.LocalDatabase.Base
{
    /// <summary>
    /// Common contract of every repository, also of those that work through commands rather than
    /// one entity set; IRepository&lt;T&gt; adds the entity operations.
    /// </summary>
    public interface IRepository
    {
    }
}
