/*
 * A change record with a settable Id, plus a read-only operation and an optional update id.
 */
namespace Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces
{
    public interface ISCTChange : IBaseSCTChange
    {
        int Id { get; set; }
        string Operation { get; }
        int? UpdateId { get; }
    }
}
