/*
 * Declares protocol-level enums for column type kinds and compression kinds, plus read-only
 * statistics interfaces for binary, date-time, decimal, double, integer and string values.
 * ColumnTypeKind carries the protobuf-net contract attribute, so its explicit numbers are the
 * values that get serialized and read back. CompressionKind has no attribute and, lacking an
 * access modifier, is internal to the assembly. Most statistics interfaces share a Minimum,
 * Maximum and Sum shape typed to their values, all nullable or reference types, so callers must
 * handle a missing value.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Brivitro.App.Import.DataLake.Processing.ORCSupport.Protocol
{
    /// <summary>
    /// Each member has an explicit number, and changing one changes how stored values map back to
    /// kinds.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public enum ColumnTypeKind
    {
        Boolean = 0,
        Byte = 1,
        Short = 2,
        Int = 3,
        Long = 4,
        Float = 5,
        Double = 6,
        String = 7,
        Binary = 8,
        Timestamp = 9,
        List = 10,
        Map = 11,
        Struct = 12,
        Union = 13,
        Decimal = 14,
        Date = 15,
        Varchar = 16,
        Char = 17
    }
    
    /// <summary>
    /// Explicit numbers keep each value fixed even if members are reordered.
    /// </summary>
    enum CompressionKind
    {
        None = 0,
        Zlib = 1,
        Snappy = 2,
        Lzo = 3,
        Lz4 = 4,
        Zstd = 5
    }
    
    /// <summary>
    /// Binary values get only a sum, with no minimum or maximum.
    /// </summary>
    public interface IBinaryStatistics
    {
        long? Sum { get; }
    }
    
    public interface IDateTimeStatistics
    {

        #region DateTime? Minimum

        DateTime? Minimum { get; }

        #endregion


        #region DateTime? Maximum

        DateTime? Maximum { get; }

        #endregion
    }

    public interface IDecimalStatistics
    {
        #region decimal? Minimum

        decimal? Minimum { get; }

        #endregion


        #region decimal? Maximum

        decimal? Maximum { get; }

        #endregion


        #region decimal? Sum

        decimal? Sum { get; }

        #endregion
    }

    public interface IDoubleStatistics
    {
        #region double? Minimum

        double? Minimum { get; }

        #endregion


        #region double? Maximum

        double? Maximum { get; }

        #endregion


        #region double? Sum

        double? Sum { get; }

        #endregion
    }

    public interface IIntegerStatistics
    {
        #region long? Minimum

        long? Minimum { get; }

        #endregion


        #region long? Maximum

        long? Maximum { get; }

        #endregion


        #region long? Sum

        long? Sum { get; }

        #endregion
    }

    public interface IStringStatistics
    {
        #region string Minimum

        string Minimum { get;  }

        #endregion


        #region string Maximum

        string Maximum { get; }

        #endregion


        #region long? Sum

        /// <summary>
        /// Unlike the string minimum and maximum, the sum here is a nullable long.
        /// </summary>
        long? Sum { get; }

        #endregion
    }
}
