namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    /// <summary>
    /// A detail row belonging to one user account (Licenses) through LicenseId.
    /// </summary>
    public class UserDetails
    {
        public int UserDetailId { get; set; }
        public int LicenseId { get; set; }

        public virtual Licenses License { get; set; }
    }
}
