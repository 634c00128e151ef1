/*
 * Describes an area that belongs to a domain and may nest under an optional parent area, with
 * diagram display settings and collections of area links, diagram links, nodes, node columns and
 * notes.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization;

namespace Brivitro.Repository.EntityFrameworkModel.Models;

public class Areas : BaseInformationArchitectureObject
{
    public int AreaId { get; set; }

    public int? ParentAreaId { get; set; }

    public int DomainId { get; set; }
    public int? SourceId { get; set; }
    public string ErdLinkStyle { get; set; }
    public bool? ErdShowTypes { get; set; }
    public bool ErdShowNullable { get; set; }

    public virtual Domains Domain { get; set; }

    public virtual Areas ParentArea { get; set; }

    public virtual ICollection<AreaLinks> AreaLinks { get; set; }
    public virtual ICollection<ErdLinks> ErdLinks { get; set; }
    public virtual ICollection<ErdNodes> ErdNodes { get; set; }
    public virtual ICollection<ErdNodesColumns> ErdNodesColumns { get; set; }
    public virtual ICollection<ErdPostIts> ErdPostIts { get; set; }
    public virtual ICollection<Areas> InverseParentArea { get; set; }

    /// <summary>
    /// Only AreaLinks and InverseParentArea start as empty lists; ErdLinks, ErdNodes,
    /// ErdNodesColumns and ErdPostIts stay null on a new instance until assigned, so code that
    /// reads them must check for null.
    /// </summary>
    public Areas()
    {
        AreaLinks = new List<AreaLinks>();
        InverseParentArea = new List<Areas>();
    }
}
