namespace Brivitro.App.Helpers.Catalogs;

/// <summary>
/// The Brivitro fields that catalog models map external attributes to by default. A field is the
/// name of a property of the synchronization object the attribute is written to; an association
/// field keeps its own name, so it reads the same through nameof and through its value.
/// </summary>
public static class CatalogModelHelper
{
    public const string PropertyTableNameOptionName = "Name";

    public const string PropertyTableSchemaNameOptionName = "Schema";

    public const string PropertyTableDescriptionOptionName = "Description";

    public const string PropertyProcedureNameOptionName = "Name";

    public const string PropertyProcedureSchemaNameOptionName = "Schema";

    public const string PropertyProcedureDescriptionOptionName = "Description";

    public const string PropertyProcedureStatusOptionName = "Status";

    public const string AssociationSource__system_to__DataEntities = nameof(AssociationSource__system_to__DataEntities);

    public const string AssociationTarget__system_to__DataEntities = nameof(AssociationTarget__system_to__DataEntities);

    public const string AssociationSource__system_to__CatalogArtifacts = nameof(AssociationSource__system_to__CatalogArtifacts);

    public const string AssociationTarget__system_to__CatalogArtifacts = nameof(AssociationTarget__system_to__CatalogArtifacts);
}
