/*
 * Converts domain types between the enum and the uppercase strings "DATA" and "BUSINESS", and
 * checks or flips them. StringToTypeWithDefault holds the only string parsing. StringToType and
 * Validate both call it and throw when it returns null, so accepted strings stay the same across
 * all three.
 */
using System;

namespace Brivitro.CommonModels.Models.Features.Domains;

public static class DomainType
{
    /// <summary>
    /// Numbering starts at 1, so default(DomainTypeEnum) is 0 and is not a member. TypeToString
    /// throws on it, and ReverseType turns it into Data.
    /// </summary>
    public enum DomainTypeEnum
    {
        Data = 1,
        Business = 2
    }

    public static string TypeToString(DomainTypeEnum domainType)
    {
        switch (domainType)
        {
            case DomainTypeEnum.Data:
                return "DATA";
            case DomainTypeEnum.Business:
                return "BUSINESS";
            default: throw new NotSupportedException();
        }
    }

    public static DomainTypeEnum StringToType(string domainTypeString)
    {
        var domainType = StringToTypeWithDefault(domainTypeString);
        if (domainType.HasValue)
        {
            return domainType.Value;
        }
        throw new NotSupportedException();
    }

    /// <summary>
    /// Parsing is exact and case-sensitive. "data", an empty string or null all return null here
    /// instead of throwing.
    /// </summary>
    public static DomainTypeEnum? StringToTypeWithDefault(string domainTypeString)
    {
        switch (domainTypeString)
        {
            case "DATA":
                return DomainTypeEnum.Data;
            case "BUSINESS":
                return DomainTypeEnum.Business;
            default: return null;
        }
    }

    /// <summary>
    /// A null or empty string fails first with ArgumentNullException. Any other unrecognized
    /// string, such as "Data", fails with NotSupportedException.
    /// </summary>
    public static void Validate(string domainTypeString)
    {
        if (string.IsNullOrEmpty(domainTypeString))
        {
            throw new ArgumentNullException("domainTypeString parameter not defined.");
        }

        var domainType = StringToTypeWithDefault(domainTypeString);
        if (!domainType.HasValue)
        {
            throw new NotSupportedException($"Given domainTypeString: '{domainTypeString}' is not valid");
        }
    }

    /// <summary>
    /// Only Data maps to Business. Business and every other value, including 0, fall through to the
    /// default case and return Data.
    /// </summary>
    public static DomainTypeEnum ReverseType(DomainTypeEnum domainType)
    {
        switch (domainType)
        {
            case DomainTypeEnum.Data:
                return DomainTypeEnum.Business;
            case DomainTypeEnum.Business:
             default: return DomainTypeEnum.Data;
        }
    }
}
