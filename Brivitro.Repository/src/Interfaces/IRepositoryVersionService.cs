/*
 * Declares asynchronous lookups of the highest and lowest repository version, each given a
 * connection string.
 */
using System.Threading.Tasks;



namespace Brivitro.Repository.Interfaces;

public interface IRepositoryVersionService
{
	Task<Brivitro.Repository.RepositoryAccess.RepositoryVersion> GetCurrent(string connectionString);

    Task<Brivitro.Repository.RepositoryAccess.RepositoryVersion> GetLowest(string connectionString);
}
