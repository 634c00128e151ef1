/*
 * Carries one trigger read during synchronization: before, after and instead-of timing flags,
 * insert, update and delete event flags, a disabled flag, the definition, a description and a
 * subtype.
 */
namespace Brivitro.Data.Base.Commands.Parameters.Types
{
    public class TriggerForSynchronization : BaseWithCustomFieldsForSynchronization
    {
        public string Name { get; set; }
        public bool Before { get; set; }
        public bool After { get; set; }
        public bool InsteadOf { get; set; }
        public bool OnInsert { get; set; }
        public bool OnUpdate { get; set; }
        public bool OnDelete { get; set; }
        public bool Disabled { get; set; }
        public string Definition { get; set; }
        public string Description { get; set; }
        public string Subtype { get; set; }

        public TriggerForSynchronization() : base()
        { }
    }
}
