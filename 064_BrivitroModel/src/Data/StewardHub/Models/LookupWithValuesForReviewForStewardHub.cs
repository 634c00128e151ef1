namespace Brivitro.Model.Data.StewardHub.Models
{
    public class LookupWithValuesForReviewForStewardHub
    {
        public int Counter { get; set; }
    }
}
