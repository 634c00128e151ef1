using System.Collections.Generic;
using ProtoBuf;

namespace Brivitro.App.Import.DataLake.Processing.ORCSupport.Protocol
{
    /// <summary>
    /// The uncompressed end of an ORC file: how long the footer is and how it is compressed. Field
    /// numbers are those of the ORC format.
    /// </summary>
    [ProtoContract]
    internal class PostScript
    {
        [ProtoMember(1)]
        public ulong FooterLength { get; set; }

        [ProtoMember(2)]
        public CompressionKind Compression { get; set; }

        [ProtoMember(3)]
        public ulong CompressionBlockSize { get; set; }

        [ProtoMember(4, IsPacked = true)]
        public List<uint> Version { get; set; } = new List<uint>();

        [ProtoMember(5)]
        public ulong MetadataLength { get; set; }

        [ProtoMember(8000)]
        public string Magic { get; set; }
    }
}
