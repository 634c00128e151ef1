/*
 * Editable trigger data (id, title and description) on top of the custom-field base.
 */
using Brivitro.Data.Base.Commands.Results;

namespace Brivitro.Data.Base.Commands.Parameters.Types
{
    public class Trigger : BaseWithCustomFields
    {
        public int TriggerId { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }

        public Trigger() : base()
        { }
    }
}
