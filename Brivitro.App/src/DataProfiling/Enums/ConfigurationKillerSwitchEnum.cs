/*
 * Converts between the stored switch strings and a two-member nullable enum. DISABLED has no enum
 * member, so it turns into null, and null never turns back into DISABLED.
 */
using Brivitro.Resources;

namespace Brivitro.App.DataProfiling.Enums;

public class ConfigurationKillerSwitchEnum
{
    public const string ENABLED = "ENABLED";
    public const string NOSAVE = "NO_SAVE";
    public const string DISABLED = "DISABLED";

    public enum EnabledNoSaveEnum
    {
        ENABLED,
        NOSAVE
    }

    /// <summary>
    /// Any string other than ENABLED or NO_SAVE yields null, and so does a null input, since no
    /// case matches it.
    /// </summary>
    public static EnabledNoSaveEnum? GetEnumValue(string value)
    {
        switch (value)
        {
            case ENABLED: return EnabledNoSaveEnum.ENABLED;
            case NOSAVE: return EnabledNoSaveEnum.NOSAVE;
        }

        return null;
    }

    /// <summary>
    /// A null input, or a value outside the two members, returns null rather than DISABLED.
    /// </summary>
    public static string GetValue(EnabledNoSaveEnum? enumValue)
    {
        if (enumValue != null)
            switch (enumValue)
            {
                case EnabledNoSaveEnum.ENABLED: return ENABLED;
                case EnabledNoSaveEnum.NOSAVE: return NOSAVE;
            }

        return null;
    }
}
