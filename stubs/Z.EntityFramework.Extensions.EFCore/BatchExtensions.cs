// Stand-in for the Z.EntityFramework.Extensions.EFCore package: DeleteFromQuery(Async) and UpdateFromQuery run a
// set-based DELETE or UPDATE in the database at once (no SaveChanges needed), through EF Core's ExecuteDelete and
// ExecuteUpdate. Like the package, the extension class sits in the global namespace.
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Query;

public static class BatchExtensions
{
    /// <summary>
    /// Deletes the rows the query selects; returns how many were deleted.
    /// </summary>
    public static int DeleteFromQuery<T>(this IQueryable<T> query) where T : class
    {
        return query.ExecuteDelete();
    }

    /// <summary>
    /// Deletes the rows the query selects; returns how many were deleted.
    /// </summary>
    public static Task<int> DeleteFromQueryAsync<T>(this IQueryable<T> query, CancellationToken cancellationToken = default) where T : class
    {
        return query.ExecuteDeleteAsync(cancellationToken);
    }

    /// <summary>
    /// Sets, on every row the query selects, the properties the member initializer assigns
    /// (x => new Entity { A = 1, B = x.C }); returns how many rows were updated.
    /// </summary>
    public static int UpdateFromQuery<T>(this IQueryable<T> query, Expression<Func<T, T>> updateFactory) where T : class
    {
        if (updateFactory.Body is not MemberInitExpression memberInit)
        {
            throw new ArgumentException("The update must be a member initializer such as x => new Entity { Property = value }.", nameof(updateFactory));
        }

        ParameterExpression entity = updateFactory.Parameters[0];
        ParameterExpression calls = Expression.Parameter(typeof(SetPropertyCalls<T>), "calls");
        Expression body = calls;
        MethodInfo setProperty = typeof(SetPropertyCalls<T>).GetMethods()
            .Single(method => method.Name == nameof(SetPropertyCalls<T>.SetProperty)
                && method.GetParameters()[1].ParameterType.IsGenericType
                && method.GetParameters()[1].ParameterType.GetGenericTypeDefinition() == typeof(Func<,>));

        foreach (MemberAssignment assignment in memberInit.Bindings.OfType<MemberAssignment>())
        {
            Type propertyType = ((PropertyInfo)assignment.Member).PropertyType;
            LambdaExpression property = Expression.Lambda(Expression.Property(entity, (PropertyInfo)assignment.Member), entity);
            LambdaExpression value = Expression.Lambda(Expression.Convert(assignment.Expression, propertyType), entity);
            body = Expression.Call(body, setProperty.MakeGenericMethod(propertyType), property, value);
        }

        return query.ExecuteUpdate(Expression.Lambda<Func<SetPropertyCalls<T>, SetPropertyCalls<T>>>(body, calls));
    }
}
