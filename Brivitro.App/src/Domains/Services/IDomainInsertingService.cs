/*
 * Contract for inserting one DomainObject and returning an integer result.
 */
using Brivitro.Model.Data.Domain;

namespace Brivitro.App.Domains.Services;

public interface IDomainInsertingService
{
    int InsertDomainObject(DomainObject domainObject);
}
