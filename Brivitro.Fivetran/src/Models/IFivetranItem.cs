namespace Brivitro.Fivetran.Models;

/// <summary>
/// Marks a model that the REST API returns as an item of a response's "data", so it can be read
/// through the shared paginable and non-paginable wrappers.
/// </summary>
public interface IFivetranItem
{
}
