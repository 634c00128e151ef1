namespace Brivitro.App.API.Models
{
    /// <summary>
    /// The profile of the account an account licence was signed in with.
    /// </summary>
    public class ProfileModel
    {
        public string Email { get; set; }
    }
}
