/*
 * Copies one database to another by id between the named source and destination repositories, with
 * the two sync settings passed as ints.
 */
namespace Brivitro.App.Databases.Services
{
    public interface IDatabaseCopyService
    {
        void CopyDatabase(int sourceId, int destinationId, string sourceRepository, string destinationRepository, int syncDescriptions, int syncUserObjects);
    }
}
