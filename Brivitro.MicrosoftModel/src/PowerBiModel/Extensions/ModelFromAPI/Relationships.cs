namespace Brivitro.MicrosoftModel.PowerBiModel.Extensions.ModelFromAPI
{
	/// <summary>
	/// One row of the semantic model's relationship list (TMSCHEMA_RELATIONSHIPS); the numeric fields are the model's codes.
	/// </summary>
	public class Relationships
	{
		public double ID { get; set; }
		public bool IsActive { get; set; }
		public int Type { get; set; }
		public int CrossFilteringBehavior { get; set; }
		public int JoinOnDateBehavior { get; set; }
		public bool RelyOnReferentialIntegrity { get; set; }
		public double FromTableID { get; set; }
		public double FromColumnID { get; set; }
		public int FromCardinality { get; set; }
		public double ToTableID { get; set; }
		public double ToColumnID { get; set; }
		public int ToCardinality { get; set; }
		public int State { get; set; }
	}
}
