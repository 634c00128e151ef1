/*
 * Progress counts tagged with the id and type string of their object.
 */
namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings.Desktop;

public class ProgressWithIdAndTypeObject : ProgressObjectBase
{
    public int Id { get; set; }
    public string ObjectType { get; set; }
}
