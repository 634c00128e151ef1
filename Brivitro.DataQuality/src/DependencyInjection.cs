/*
 * Wires the data quality services into a dependency injection container through two extension
 * methods: one for the built-in Microsoft IServiceCollection and one for Autofac's
 * ContainerBuilder. Both give each service one instance per scope, so collaborators resolved
 * inside the same scope share objects while separate scopes get their own. The registrations cover
 * query processing directors, regex and LIKE-pattern rule handling, variable and function
 * processors, and the failed-rows query pipeline. The Autofac method registers the same core set
 * plus several rule-run, rule-instance and tested-rows types, so the method a host calls decides
 * whether those extra types can be resolved.
 */
using Autofac;
using Brivitro.DataQuality.Services;
using Brivitro.DataQuality.Services.Executors;
using Brivitro.DataQuality.Services.FailedRowsProcessors;
using Brivitro.DataQuality.Services.InstanceQueryProcessors;
using Brivitro.DataQuality.Services.InstanceQueryProcessors.FunctionProcessors;
using Brivitro.DataQuality.Services.InstanceQueryProcessors.VariableProcessors;
using Brivitro.DataQuality.Services.QueriesProviders;
using Microsoft.Extensions.DependencyInjection;
using Brivitro.DataQuality.Queries.Builders;

namespace Brivitro.DataQuality;

/// <summary>
/// Holds only stateless extension methods, so calling one twice adds a second copy of every
/// registration instead of replacing the first.
/// </summary>
public static class DependencyInjection
{
    /// <summary>
    /// Each call maps exactly one interface to one concrete type. A concrete type that also
    /// implements some other interface is not reachable through that other interface from this
    /// container. The method returns the same collection so that registration calls can be chained.
    /// </summary>
    public static IServiceCollection AddDataQualityServices(this IServiceCollection services)
    {
        // Scoped services must be resolved from a created scope. Resolving them from the root
        // provider throws when scope validation is on; when it is off, they live as long as the
        // root.
        services.AddScoped<IInstanceQueryProcessingDirector, InstanceQueryProcessingDirector>();
        services.AddScoped<IRawInstanceQueryProvider, RawInstanceQueryProvider>();
        services.AddScoped<IRegexRuleProcessingDirector, RegexRuleProcessingDirector>();
        services.AddScoped<IRegexRuleProcessor, RegexRuleProcessor>();
        services.AddScoped<IRegexRuleForSqlServerProcessor, RegexRuleForSqlServerProcessor>();
        services.AddScoped<IRuleRegexValidator, RuleRegexValidator>();
        services.AddScoped<IRuleLikePatternProcessor, RuleLikePatternProcessor>();
        services.AddScoped<IInstanceQueryProcessor, InstanceQueryProcessor>();
        services.AddScoped<IInstanceNullValuesFilterProcessor, InstanceNullValuesFilterProcessor>();
        services.AddScoped<IInstanceQueryFilterProcessor, InstanceQueryFilterProcessor>();
        services.AddScoped<IInstanceQueryParametersProcessor, InstanceQueryParametersProcessor>();
        services.AddScoped<IInstanceQueryVariablesProcessor, InstanceQueryVariablesProcessor>();
        // Four implementations share IInstanceQueryVariableProcessor. Injecting IEnumerable of
        // that interface yields all four in the order of these lines, while injecting the single
        // interface yields only the last one, UniqueKeyColumnNamesVariableProcessor. Reordering or
        // removing lines here changes both results.
        services.AddScoped<IInstanceQueryVariableProcessor, ColumnNameVariableProcessor>();
        services.AddScoped<IInstanceQueryVariableProcessor, LookupValuesVariableProcessor>();
        services.AddScoped<IInstanceQueryVariableProcessor, TableNameVariableProcessor>();
        services.AddScoped<IInstanceQueryVariableProcessor, UniqueKeyColumnNamesVariableProcessor>();
        services.AddScoped<IInstanceQueryFunctionsProcessor, InstanceQueryFunctionsProcessor>();
        // Sixteen function processors, from here through ValidJsonFunctionProcessor, share
        // IInstanceQueryFunctionProcessor. They follow the same rules: the enumeration keeps this
        // order, and a single-interface resolve returns ValidJsonFunctionProcessor. A new function
        // processor joins the enumeration once it gets a line here.
        services.AddScoped<IInstanceQueryFunctionProcessor, ConcatFunctionProcessor>();
        services.AddScoped<IInstanceQueryFunctionProcessor, ConvertToComparableToDateInStringFormatFunctionProcessor>();
        services.AddScoped<IInstanceQueryFunctionProcessor, CurrentUserFunctionProcessor>();
        services.AddScoped<IInstanceQueryFunctionProcessor, DateAddFunctionProcessor>();
        services.AddScoped<IInstanceQueryFunctionProcessor, EmptyStringFunctionProcessor>();
        services.AddScoped<IInstanceQueryFunctionProcessor, JsonFieldFunctionProcessor>();
        services.AddScoped<IInstanceQueryFunctionProcessor, LengthFunctionProcessor>();
        services.AddScoped<IInstanceQueryFunctionProcessor, LookupValuesFunctionProcessor>();
        services.AddScoped<IInstanceQueryFunctionProcessor, LowerFunctionProcessor>();
        services.AddScoped<IInstanceQueryFunctionProcessor, NowFunctionProcessor>();
        services.AddScoped<IInstanceQueryFunctionProcessor, RegexFunctionProcessor>();
        services.AddScoped<IInstanceQueryFunctionProcessor, RegexNotFunctionProcessor>();
        services.AddScoped<IInstanceQueryFunctionProcessor, SubstringFunctionProcessor>();
        services.AddScoped<IInstanceQueryFunctionProcessor, TrimFunctionProcessor>();
        services.AddScoped<IInstanceQueryFunctionProcessor, UpperFunctionProcessor>();
        services.AddScoped<IInstanceQueryFunctionProcessor, ValidJsonFunctionProcessor>();
        services.AddScoped<IQueryObjectInfoProvider, QueryObjectInfoProvider>();
        // The failed-rows provider, data provider, field and sort processors and query builder are
        // all per scope, so a single failed-rows request shares one instance of each.
        services.AddScoped<IFailedRowsQueryProvider, FailedRowsQueryProvider>();
        services.AddScoped<IFailedRowsQueryDataProvider, FailedRowsQueryDataProvider>();
        services.AddScoped<IFailedRowDataFieldsProcessor, FailedRowDataFieldsProcessor>();
        services.AddScoped<IFailedRowSortFieldsProcessor, FailedRowSortFieldsProcessor>();
        services.AddScoped<IDataQualityFailedRowsQueryBuilder, DataQualityFailedRowsQueryBuilder>();

        return services;
    }

    /// <summary>
    /// Autofac counterpart of AddDataQualityServices. AsImplementedInterfaces exposes each type
    /// under every interface it implements, not just one, and InstancePerLifetimeScope matches the
    /// scoped lifetime used above. The concrete classes themselves are not exposed as services, so
    /// resolving a class by its own type fails.
    /// </summary>
    public static void RegisterDataQualityServices(this ContainerBuilder builder)
    {
        // RuleInstanceQueryProvider and RuleRunQueriesProvider have no registration in
        // AddDataQualityServices.
        builder.RegisterType<RuleInstanceQueryProvider>().AsImplementedInterfaces().InstancePerLifetimeScope();
        builder.RegisterType<RuleRunQueriesProvider>().AsImplementedInterfaces().InstancePerLifetimeScope();
        builder.RegisterType<InstanceQueryProcessingDirector>().AsImplementedInterfaces().InstancePerLifetimeScope();
        builder.RegisterType<RawInstanceQueryProvider>().AsImplementedInterfaces().InstancePerLifetimeScope();
        builder.RegisterType<RegexRuleProcessingDirector>().AsImplementedInterfaces().InstancePerLifetimeScope();
        builder.RegisterType<RegexRuleProcessor>().AsImplementedInterfaces().InstancePerLifetimeScope();
        builder.RegisterType<RegexRuleForSqlServerProcessor>().AsImplementedInterfaces().InstancePerLifetimeScope();
        builder.RegisterType<RuleRegexValidator>().AsImplementedInterfaces().InstancePerLifetimeScope();
        builder.RegisterType<RuleLikePatternProcessor>().AsImplementedInterfaces().InstancePerLifetimeScope();
        builder.RegisterType<InstanceQueryProcessor>().AsImplementedInterfaces().InstancePerLifetimeScope();
        builder.RegisterType<InstanceNullValuesFilterProcessor>().AsImplementedInterfaces().InstancePerLifetimeScope();
        builder.RegisterType<InstanceQueryFilterProcessor>().AsImplementedInterfaces().InstancePerLifetimeScope();
        builder.RegisterType<InstanceQueryParametersProcessor>().AsImplementedInterfaces().InstancePerLifetimeScope();
        builder.RegisterType<InstanceQueryVariablesProcessor>().AsImplementedInterfaces().InstancePerLifetimeScope();
        // Autofac also resolves IEnumerable of a shared interface to every registered
        // implementation in registration order, and a single resolve returns the last one
        // registered. Reordering these four lines therefore changes which processor wins.
        builder.RegisterType<ColumnNameVariableProcessor>().AsImplementedInterfaces().InstancePerLifetimeScope();
        builder.RegisterType<LookupValuesVariableProcessor>().AsImplementedInterfaces().InstancePerLifetimeScope();
        builder.RegisterType<TableNameVariableProcessor>().AsImplementedInterfaces().InstancePerLifetimeScope();
        builder.RegisterType<UniqueKeyColumnNamesVariableProcessor>().AsImplementedInterfaces().InstancePerLifetimeScope();
        builder.RegisterType<InstanceQueryFunctionsProcessor>().AsImplementedInterfaces().InstancePerLifetimeScope();
        // The function processors are registered in the same order as in AddDataQualityServices,
        // so both containers enumerate them identically, as long as each type implements the
        // shared function interface.
        builder.RegisterType<ConcatFunctionProcessor>().AsImplementedInterfaces().InstancePerLifetimeScope();
        builder.RegisterType<ConvertToComparableToDateInStringFormatFunctionProcessor>().AsImplementedInterfaces().InstancePerLifetimeScope();
        builder.RegisterType<CurrentUserFunctionProcessor>().AsImplementedInterfaces().InstancePerLifetimeScope();
        builder.RegisterType<DateAddFunctionProcessor>().AsImplementedInterfaces().InstancePerLifetimeScope();
        builder.RegisterType<EmptyStringFunctionProcessor>().AsImplementedInterfaces().InstancePerLifetimeScope();
        builder.RegisterType<JsonFieldFunctionProcessor>().AsImplementedInterfaces().InstancePerLifetimeScope();
        builder.RegisterType<LengthFunctionProcessor>().AsImplementedInterfaces().InstancePerLifetimeScope();
        builder.RegisterType<LookupValuesFunctionProcessor>().AsImplementedInterfaces().InstancePerLifetimeScope();
        builder.RegisterType<LowerFunctionProcessor>().AsImplementedInterfaces().InstancePerLifetimeScope();
        builder.RegisterType<NowFunctionProcessor>().AsImplementedInterfaces().InstancePerLifetimeScope();
        builder.RegisterType<RegexFunctionProcessor>().AsImplementedInterfaces().InstancePerLifetimeScope();
        builder.RegisterType<RegexNotFunctionProcessor>().AsImplementedInterfaces().InstancePerLifetimeScope();
        builder.RegisterType<SubstringFunctionProcessor>().AsImplementedInterfaces().InstancePerLifetimeScope();
        builder.RegisterType<TrimFunctionProcessor>().AsImplementedInterfaces().InstancePerLifetimeScope();
        builder.RegisterType<UpperFunctionProcessor>().AsImplementedInterfaces().InstancePerLifetimeScope();
        builder.RegisterType<ValidJsonFunctionProcessor>().AsImplementedInterfaces().InstancePerLifetimeScope();
        builder.RegisterType<QueryObjectInfoProvider>().AsImplementedInterfaces().InstancePerLifetimeScope();
        // NumberOfTestedRowsQueryProvider is registered only in this method.
        builder.RegisterType<NumberOfTestedRowsQueryProvider>().AsImplementedInterfaces().InstancePerLifetimeScope();
        builder.RegisterType<FailedRowsQueryProvider>().AsImplementedInterfaces().InstancePerLifetimeScope();
        builder.RegisterType<FailedRowsQueryDataProvider>().AsImplementedInterfaces().InstancePerLifetimeScope();
        builder.RegisterType<FailedRowDataFieldsProcessor>().AsImplementedInterfaces().InstancePerLifetimeScope();
        builder.RegisterType<FailedRowSortFieldsProcessor>().AsImplementedInterfaces().InstancePerLifetimeScope();
        builder.RegisterType<DataQualityFailedRowsQueryBuilder>().AsImplementedInterfaces().InstancePerLifetimeScope();
        // The rule instance processor, run validator, run executor and failed-rows executor appear
        // only in this method. A container built solely from AddDataQualityServices cannot
        // construct them or anything that takes them as dependencies.
        builder.RegisterType<RuleInstanceProcessor>().AsImplementedInterfaces().InstancePerLifetimeScope();
        builder.RegisterType<RuleInstanceRunValidator>().AsImplementedInterfaces().InstancePerLifetimeScope();
        builder.RegisterType<RuleInstanceRunExecutor>().AsImplementedInterfaces().InstancePerLifetimeScope();
        builder.RegisterType<RuleInstanceRunFailedRowsExecutor>().AsImplementedInterfaces().InstancePerLifetimeScope();
    }
}
