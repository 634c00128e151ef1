namespace Brivitro.Model.Data.StewardHub.Models
{
    public class LookupWithColumnLinksSuggestionsForStewardHub
    {
        public int Counter { get; set; }
    }
}
