/*
 * Warning states for lookup values, with None as the default zero value.
 */
namespace Brivitro.App.Forms.Lookups.Tools;

public enum WarningType
{
    None,
    ConnectionFailed,
    SampleDataNotDownloaded,
    MoreThenMaxValues,
    VerifyIfLookupValue
}
