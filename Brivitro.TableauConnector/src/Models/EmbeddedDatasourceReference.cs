/*
 * Id and name pair referring to an embedded datasource.
 */
namespace Brivitro.TableauConnector.Models
{
    public class EmbeddedDatasourceReference
	{
		public string Id { get; set; }
        public string Name { get; set; }
	}
}
