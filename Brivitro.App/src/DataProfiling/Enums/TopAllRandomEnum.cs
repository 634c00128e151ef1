/*
 * Maps single-letter stored codes to a nullable three-member enum and back, and to display text.
 * Unknown or null input gives null from both conversions and an empty string from GetDisplayText.
 */
namespace Brivitro.App.DataProfiling.Enums;

public static class TopAllRandomEnum
{
    public const string TOP = "T";
    public const string ALL = "R";
    public const string RANDOM = "S";

    public const int TEN = 10;
    public const int HUNDRED = 100;
    public const int THOUSAND = 1000;

    public enum TopAllRandom
    {
        Top,
        All,
        Random
    }

    /// <summary>
    /// Only the three exact codes match, so case differences or null give null.
    /// </summary>
    public static TopAllRandom? GetEnumValue(string value)
    {
        switch (value)
        {
            case TOP: return TopAllRandom.Top;
            case ALL: return TopAllRandom.All;
            case RANDOM: return TopAllRandom.Random;
        }

        return null;
    }

    /// <summary>
    /// A null input matches no case and leaves the result null.
    /// </summary>
    public static string GetStringValue(TopAllRandom? topAllRandom)
    {
        string result = null;
        switch (topAllRandom)
        {
            case TopAllRandom.Top: result = TOP; break;
            case TopAllRandom.All: result = ALL; break;
            case TopAllRandom.Random: result = RANDOM; break;
        }

        return result;
    }

    /// <summary>
    /// Works on the stored code directly, so callers need not convert it to the enum first.
    /// </summary>
    public static string GetDisplayText(string valuesListMode)
    {
        switch (valuesListMode)
        {
            case TOP: return "Top";
            case ALL: return "All";
            case RANDOM: return "Random";
            default: return string.Empty;
        }
    }
}
