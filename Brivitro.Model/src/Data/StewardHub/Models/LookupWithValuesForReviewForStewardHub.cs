/*
 * Has no members beyond LookupForStewardHub and is a distinct type for values under review.
 */
namespace Brivitro.Model.Data.StewardHub.Models
{
    public class LookupWithValuesForReviewForStewardHub : LookupForStewardHub
    {
    }
}
