/*
 * Concrete progress record with no members beyond those of ProgressObjectBase.
 */
namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings.Desktop;

public class ProgressObject : ProgressObjectBase
{
    public ProgressObject()
    {
    }
}
