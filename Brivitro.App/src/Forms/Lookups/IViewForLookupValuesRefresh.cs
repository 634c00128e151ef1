/*
 * Contract for a lookup refresh view: settable closing and changed flags plus its import lookup
 * values control.
 */
using Brivitro.App.UserControls.Lookups;

namespace Brivitro.App.Forms.Lookups;

public interface IViewForLookupValuesRefresh
{
    public bool IsClosingEnabled { get; set; }
    public bool AnythingChanged { get; set; }
    public ImportLookupValuesUserControl ImportLookupValuesUserControl { get; }
}
