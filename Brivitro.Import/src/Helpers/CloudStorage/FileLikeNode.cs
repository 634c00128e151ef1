using System;
using System.Collections.Generic;

namespace Brivitro.Import.Helpers.CloudStorage
{
    /// <summary>
    /// A file or a folder-like container of a storage (a bucket, a container, a directory), as a
    /// tree the user browses to pick files to import.
    /// </summary>
    public abstract class FileLikeNode
    {
        public abstract string Name { get; }

        /// <summary>
        /// Size in bytes; null for folder-like nodes and when the storage does not report it.
        /// </summary>
        public abstract long? Size { get; }

        public abstract DateTime? LastModified { get; }

        public abstract bool IsDirectoryLike { get; }

        /// <summary>
        /// The nodes inside a folder-like node; empty for a file.
        /// </summary>
        public abstract IReadOnlyList<FileLikeNode> Children { get; }
    }
}
