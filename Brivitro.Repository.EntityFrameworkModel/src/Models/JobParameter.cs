/*
 * Stores one named value attached to a job through JobId and the Job navigation.
 */
namespace Brivitro.Repository.EntityFrameworkModel.Models;

public partial class JobParameter
{
    public long JobId { get; set; }

    public string Name { get; set; }

    public string Value { get; set; }

    public virtual Job Job { get; set; }
}
