using System.Collections.Generic;

namespace Brivitro.TableauConnector.Models
{
    /// <summary>
    /// Base of the Metadata API objects that also carry the LUID the REST API knows them by.
    /// </summary>
    public abstract class ObjectWithLuid
    {
        public string Luid { get; set; }
    }
}
