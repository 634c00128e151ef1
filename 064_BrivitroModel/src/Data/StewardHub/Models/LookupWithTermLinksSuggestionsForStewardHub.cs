namespace Brivitro.Model.Data.StewardHub.Models
{
    public class LookupWithTermLinksSuggestionsForStewardHub
    {
        public int Counter { get; set; }
    }
}
