/*
 * Answers whether any database was imported by a user and whether no sample documentation exists.
 */
namespace Brivitro.App.Databases.Services
{
    public interface IDatabasesService
    {
        bool IsAnyDatabaseImportedByUser();
        bool HasNoSampleDocumentation();
    }
}
