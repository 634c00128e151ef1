using System.Collections.Generic;

namespace Brivitro.MicrosoftModel.PowerBiModel.Models
{
	/// <summary>
	/// One page (layout section) of a report. Title is the display name, InternalName the section
	/// name that ids are built from.
	/// </summary>
	public class ReportPage
	{
		public string Title { get; set; }
		public string Id { get; set; }
		public string DisplayOption { get; set; }
		public string InternalName { get; set; }
		public List<ReportVisual> Visuals { get; set; }

		public ReportPage(string title, string id, string displayOption, string internalName, List<ReportVisual> visuals)
		{
			Title = title;
			Id = id;
			DisplayOption = displayOption;
			InternalName = internalName;
			Visuals = visuals;
		}
	}
}
