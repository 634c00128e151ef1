/*
 * Existence-check outcomes; Error, listed first, is zero and the default value.
 */
namespace Brivitro.Repository.RepositoryAccess;

public enum RepositoryExistsStatusEnum
{
    Error,
    NotExists,
    Exists,
    ExistsEmpty,
    ExistsNotEmpty,
}
