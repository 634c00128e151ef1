using System.Collections.Generic;
using ProtoBuf;

namespace Brivitro.App.Import.DataLake.Processing.ORCSupport.Protocol
{
    /// <summary>
    /// One type of an ORC schema; a struct, list, map or union names its child types by their
    /// index in the footer's type list. Field numbers are those of the ORC format.
    /// </summary>
    [ProtoContract]
    internal class ColumnType
    {
        [ProtoMember(1)]
        public ColumnTypeKind Kind { get; set; }

        [ProtoMember(2, IsPacked = true)]
        public List<uint> SubTypes { get; set; } = new List<uint>();

        [ProtoMember(3)]
        public List<string> FieldNames { get; set; } = new List<string>();

        [ProtoMember(4)]
        public uint MaximumLength { get; set; }

        [ProtoMember(5)]
        public uint Precision { get; set; }

        [ProtoMember(6)]
        public uint Scale { get; set; }
    }
}
