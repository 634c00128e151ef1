namespace Brivitro.MicrosoftModel.PowerBiModel.Extensions.ModelFromAPI
{
	/// <summary>
	/// One row of the semantic model's partition list (TMSCHEMA_PARTITIONS); QueryDefinition is the source query (M or SQL) the partition loads.
	/// </summary>
	public class Partitions
	{
		public double TableID { get; set; }
		public string Name { get; set; }
		public string Description { get; set; }
		public string QueryDefinition { get; set; }
	}
}
