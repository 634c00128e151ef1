/*
 * Database reference whose three properties carry System.Text.Json JsonIgnore, so that serializer
 * writes none of them.
 */
namespace Brivitro.TableauConnector.Models
{
    public class Database
    {
        [System.Text.Json.Serialization.JsonIgnore]
        public string Id { get; set; }

        [System.Text.Json.Serialization.JsonIgnore]
        public string Name { get; set; }

        [System.Text.Json.Serialization.JsonIgnore]
        public string ConnectionType { get; set; }
    }
}
