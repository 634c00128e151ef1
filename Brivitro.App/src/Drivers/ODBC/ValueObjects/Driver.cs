/*
 * Bundles a driver's metadata file with its query set and can produce an independent duplicate of
 * both.
 */
namespace Brivitro.App.Drivers.ODBC.ValueObjects
{
    class Driver
    {
        public DriverMetaFile MetaFile { get; protected set; }
        public DriverQueries Queries { get; protected set; }

        public Driver(DriverMetaFile metaFile, DriverQueries queries)
        {
            this.MetaFile = metaFile;
            this.Queries = queries;
        }

        /// <summary>
        /// Clones both parts, so the copy's metadata gets a timestamp-suffixed UID and Name from
        /// DriverMetaFile.Clone.
        /// </summary>
        public Driver MakeCopy()
        {
            return new Driver((DriverMetaFile)this.MetaFile.Clone(), (DriverQueries)this.Queries.Clone());
        }

    }
}
