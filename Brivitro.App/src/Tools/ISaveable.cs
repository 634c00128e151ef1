/*
 * Contract exposing a settable IEdit through its Edit property.
 */
namespace Brivitro.App.Tools;

public interface ISaveable
{
    IEdit Edit { get; set; }
}
