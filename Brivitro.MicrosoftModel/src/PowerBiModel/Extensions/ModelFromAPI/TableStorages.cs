namespace Brivitro.MicrosoftModel.PowerBiModel.Extensions.ModelFromAPI
{
	/// <summary>
	/// One row of the semantic model's table storage list (TMSCHEMA_TABLE_STORAGES).
	/// </summary>
	public class TableStorages
	{
		public double TableID { get; set; }
		public string Name { get; set; }
	}
}
