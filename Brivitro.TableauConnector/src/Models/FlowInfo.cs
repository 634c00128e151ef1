/*
 * Minimal reference to a flow, carrying only its Id.
 */
namespace Brivitro.TableauConnector.Models
{
    public class FlowInfo
    {
        public string Id { get; set; }
	}
}
