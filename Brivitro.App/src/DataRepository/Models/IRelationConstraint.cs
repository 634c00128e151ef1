/*
 * One column pair in a relation, giving the path and name of both the foreign column and the
 * primary column.
 */
namespace Brivitro.App.DataRepository.Models
{
    public interface IRelationConstraint
    {
        string ForeignColumnPath { get; }
        string ForeignColumnName { get; }
        string PrimaryColumnPath { get; }
        string PrimaryColumnName { get; }
    }
}
