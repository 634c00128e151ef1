namespace Brivitro.App.Data.MetadataServer
{
    /// <summary>
    /// A unit of work with its own temporary context on the repository's connection, for work that
    /// runs beside the main unit of work. Made by IConcurrentUnitOfWorkFactory; the owner disposes
    /// it.
    /// </summary>
    public interface IConcurrentUnitOfWork : IUnitOfWork
    {
    }
}
