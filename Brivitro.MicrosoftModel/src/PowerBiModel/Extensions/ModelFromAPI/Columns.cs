using Brivitro.Shared.Enums;

namespace Brivitro.MicrosoftModel.PowerBiModel.Extensions.ModelFromAPI
{
	/// <summary>
	/// One row of the semantic model's column list (TMSCHEMA_COLUMNS). ExplicitDataType and Type
	/// are the model's numeric codes; DataType and ObjectSubtype are used instead when the column
	/// comes from a source that names them.
	/// </summary>
	public class Columns
	{
		public double ID { get; set; }
		public double TableID { get; set; }
		public string ExplicitName { get; set; }
		public string InferredName { get; set; }
		public int ExplicitDataType { get; set; }
		public string DataType { get; set; }
		public bool IsNullable { get; set; }
		public bool IsKey { get; set; }
		public int Type { get; set; }
		public SharedObjectSubtypeEnum.ObjectSubtype ObjectSubtype { get; set; }
		public string Expression { get; set; }
		public string Description { get; set; }
	}
}
