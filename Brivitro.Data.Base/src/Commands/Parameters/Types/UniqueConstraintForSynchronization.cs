/*
 * One unique constraint read during synchronization, with a flag marking it as the primary key, a
 * disabled flag and a description.
 */
namespace Brivitro.Data.Base.Commands.Parameters.Types
{
    public class UniqueConstraintForSynchronization : BaseWithCustomFieldsForSynchronization
    {
        public string Name { get; set; }
        public bool IsPrimaryKey { get; set; }
        public string Description { get; set; }
        public bool IsDisabled { get; set; }        

        public UniqueConstraintForSynchronization() : base()
        { }
    }
}
