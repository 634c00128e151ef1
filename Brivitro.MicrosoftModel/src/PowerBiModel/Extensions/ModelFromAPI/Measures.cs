namespace Brivitro.MicrosoftModel.PowerBiModel.Extensions.ModelFromAPI
{
	/// <summary>
	/// One row of the semantic model's measure list (TMSCHEMA_MEASURES); DataType is the model's
	/// numeric type code.
	/// </summary>
	public class Measures
	{
		public double ID { get; set; }
		public double TableID { get; set; }
		public string Name { get; set; }
		public int DataType { get; set; }
		public string Expression { get; set; }
		public string Description { get; set; }
	}
}
