/*
 * Combines audit metadata and a source with synchronization details: who synchronized the object,
 * when it happened, and optional creation and modification dates taken from the DBMS.
 */
using System;

namespace Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces
{
    public interface IDatabaseObjectMetadata : IMetadataWithSource, IMetadata, ISource
    {
        string SynchronizedBy { get; set; }
        DateTime? DbmsCreationDate { get; set; }
        DateTime? DbmsLastModificationDate { get; set; }
        DateTime? SynchronizationDate { get; set; }
    }
}
