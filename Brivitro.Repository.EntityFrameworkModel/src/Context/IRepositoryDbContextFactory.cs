/*
 * Hands out RepositoryDbContext instances through two separate creation methods.
 */
namespace Brivitro.Repository.EntityFrameworkModel.Context
{
    public interface IRepositoryDbContextFactory
    {
        RepositoryDbContext Create();

        RepositoryDbContext CreateTemporary();
    }
}
