/*
 * Keeps an Athena client together with the database, work group and data catalog names that are
 * used with it.
 */
using Amazon.Athena;

namespace Brivitro.Import.Models.Athena
{
	public class AthenaConnectionWrapper
	{
		public string Database { get; set; }
		public string WorkGroup { get; set; }
		public string DataCatalog { get; set; }
		public AmazonAthenaClient Client { get; set; }

		private readonly string database;
		private readonly string workGroup;
		private readonly string dataCatalog;
		private readonly AmazonAthenaClient client;
	}
}
