/*
 * One page of datasources together with its PageInfo.
 */
using System.Collections.Generic;

namespace Brivitro.TableauConnector.Models
{
	public class DatasourcesConnection
	{
		public List<Datasource> Nodes { get; set; }
		public PageInfo PageInfo { get; set; }
	}
}
