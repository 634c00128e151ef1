/*
 * Pairs a Data Factory activity with the activity that contains it; the parent defaults to null
 * when not given and can be reassigned later.
 */
namespace Brivitro.App.Helpers.AzureDataFactorySynapse.Models
{
	public class ActivityWithParentActivity
	{
		public Microsoft.Azure.Management.DataFactory.Models.Activity Activity { get; private set; }
		public Microsoft.Azure.Management.DataFactory.Models.Activity ParentActivity { get; set; }

		public ActivityWithParentActivity(Microsoft.Azure.Management.DataFactory.Models.Activity activity, Microsoft.Azure.Management.DataFactory.Models.Activity parentActivity = null)
		{
			this.Activity = activity;
			this.ParentActivity = parentActivity;
		}
	}
}
