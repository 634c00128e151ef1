/*
 * A feedback entry that also carries the author's login and user name.
 */
namespace Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces
{
    public interface IFeedbackWithUser : IFeedback
    {
        string Login { get; set; }
        string UserName { get; set; }
    }
}
