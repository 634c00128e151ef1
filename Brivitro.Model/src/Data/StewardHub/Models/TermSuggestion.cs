namespace Brivitro.Model.Data.StewardHub.Models
{
    /// <summary>
    /// A suggested glossary term waiting in the Steward Hub for approval or rejection.
    /// </summary>
    public class TermSuggestion
    {
        public int SuggestionId { get; set; }
        /// <summary>Name of the suggested glossary term.</summary>
        public string Name { get; set; }
        /// <summary>Score of the suggestion (how many objects back it).</summary>
        public int Counter { get; set; }
        public bool IsApproved { get; set; }
        public bool IsRejected { get; set; }
        /// <summary>True once the suggestion was approved or rejected.</summary>
        public bool Completed { get; set; }
    }
}
