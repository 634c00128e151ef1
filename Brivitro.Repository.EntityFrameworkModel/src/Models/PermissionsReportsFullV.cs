using Brivitro.Repository.EntityFrameworkModel.Interfaces;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public partial class PermissionsReportsFullV : PermissionsObjectFullModel, IPermissionsFullObject
    {

    }
}
