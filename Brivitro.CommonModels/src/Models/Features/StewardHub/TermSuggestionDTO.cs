/*
 * Holds a suggestion id, a term name and an integer counter, all init-only.
 */
namespace Brivitro.CommonModels.Models.Features.StewardHub {
    public class TermSuggestionDTO {
        public int SuggestionId { get; init; }
        public string TermName { get; init; }
        public int Counter { get; init; }
    }
}
