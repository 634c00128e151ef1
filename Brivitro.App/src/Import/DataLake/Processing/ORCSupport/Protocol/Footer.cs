using System.Collections.Generic;
using ProtoBuf;

namespace Brivitro.App.Import.DataLake.Processing.ORCSupport.Protocol
{
    /// <summary>
    /// The part of an ORC file's footer that holds the schema: the column types in pre-order, the
    /// first being the root struct. Field numbers are those of the ORC format.
    /// </summary>
    [ProtoContract]
    internal class Footer
    {
        [ProtoMember(1)]
        public ulong HeaderLength { get; set; }

        [ProtoMember(2)]
        public ulong ContentLength { get; set; }

        [ProtoMember(4)]
        public List<ColumnType> Types { get; set; } = new List<ColumnType>();

        [ProtoMember(6)]
        public ulong NumberOfRows { get; set; }
    }
}
