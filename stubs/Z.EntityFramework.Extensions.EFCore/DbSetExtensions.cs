// Stand-in for the Z.EntityFramework.Extensions.EFCore package: DeleteByKey deletes the row with the
// given primary key value(s) in the database at once (no SaveChanges needed), through EF Core's
// ExecuteDelete on a filter over the entity's mapped primary key. An instance of that entity that the
// context tracks stays tracked, as with the package.
using System;
using System.Linq;
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;

public static class DbSetExtensions
{
    /// <summary>
    /// Deletes the entity whose primary key equals the key values, given in the order of the key's
    /// properties.
    /// </summary>
    public static void DeleteByKey<TEntity>(this DbSet<TEntity> dbSet, params object[] keyValues) where TEntity : class
    {
        DbContext context = dbSet.GetService<ICurrentDbContext>().Context;
        IKey primaryKey = context.Model.FindEntityType(typeof(TEntity))?.FindPrimaryKey()
            ?? throw new InvalidOperationException($"The entity type {typeof(TEntity).Name} has no primary key.");
        if (keyValues == null || keyValues.Length != primaryKey.Properties.Count)
        {
            throw new ArgumentException($"The primary key of {typeof(TEntity).Name} has {primaryKey.Properties.Count} value(s).", nameof(keyValues));
        }

        ParameterExpression entity = Expression.Parameter(typeof(TEntity), "entity");
        Expression filter = null;
        for (int i = 0; i < keyValues.Length; i++)
        {
            IProperty property = primaryKey.Properties[i];
            Type valueType = Nullable.GetUnderlyingType(property.ClrType) ?? property.ClrType;
            Expression propertyValue = Expression.Call(typeof(EF), nameof(EF.Property), new[] { property.ClrType },
                entity, Expression.Constant(property.Name));
            Expression keyValue = Expression.Constant(Convert.ChangeType(keyValues[i], valueType), property.ClrType);
            Expression equal = Expression.Equal(propertyValue, keyValue);
            filter = filter == null ? equal : Expression.AndAlso(filter, equal);
        }

        dbSet.Where(Expression.Lambda<Func<TEntity, bool>>(filter, entity)).ExecuteDelete();
    }
}
