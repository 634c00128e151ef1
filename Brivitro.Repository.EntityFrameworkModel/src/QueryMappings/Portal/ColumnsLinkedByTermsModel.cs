/*
 * Pairs a glossary term entity with a column entity from the Models namespace.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;

public class ColumnsLinkedByTermsModel
{
    public GlossaryTerms Term { get; set; }
    public Columns Column { get; set; }
}
