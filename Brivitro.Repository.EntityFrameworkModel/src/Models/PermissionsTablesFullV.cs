using Brivitro.Repository.EntityFrameworkModel.Interfaces;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public partial class PermissionsTablesFullV : PermissionsObjectFullModel, IPermissionsFullObject
    {

    }
}
