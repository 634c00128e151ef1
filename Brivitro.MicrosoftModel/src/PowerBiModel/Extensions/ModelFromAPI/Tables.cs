namespace Brivitro.MicrosoftModel.PowerBiModel.Extensions.ModelFromAPI
{
	/// <summary>
	/// One row of the semantic model's table list (TMSCHEMA_TABLES). ParentName and ExternalId are set by the importer: the dataset the table belongs to and the id it is documented under.
	/// </summary>
	public class Tables
	{
		public double ID { get; set; }
		public string Name { get; set; }
		public string Description { get; set; }
		public string ParentName { get; set; }
		public string ExternalId { get; set; }
		public string ParentExternalId { get; set; }
	}
}
