/*
 * Serves the steward hub's counters and lists of lookups in four categories: lookups with rejected
 * values to review, lookups whose linked DBMS columns were never synchronized, lookups whose
 * columns were last synchronized more than 30 days ago, and lookups with no accepted value. Each
 * category has one private query or helper that both its counter method and its list method call,
 * so the count and the list always use the same filter. The two column-based categories load
 * column rows, decide once per database whether values can be added from it, and then count the
 * remaining columns per lookup ID.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Brivitro.App.Data.MetadataServer.Repositories.StewardHub;
using Brivitro.App.Forms.Lookups;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Helpers.CustomConnectors;
using Brivitro.Model.Data.StewardHub.Models;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.App.Data.MetadataServer.Repositories.StewardHub
{
    using Lookups = Brivitro.Repository.EntityFrameworkModel.Models.Lookups;
    using Repository = Brivitro.Data.DataAccess.LocalDatabase.Base.Repository;


    public sealed class LookupsValuesSuggestionsRepository : Repository, ILookupsValuesSuggestionsRepository
    {
        /// <summary>
        /// Used only for its ConfigurationProvider in ProjectTo, so the mapping becomes part of the
        /// query instead of running on loaded entities.
        /// </summary>
        private readonly IMapper mapper;

        public LookupsValuesSuggestionsRepository(RepositoryDbContext context, IMapper mapper) : base(context)
        {
            this.mapper = mapper;
        }

        /// <summary>
        /// A lookup qualifies when at least one of its values has a status equal to the text of
        /// StatusEnum.REJECTED, because statuses are stored and compared as strings.
        /// </summary>
        private IQueryable<Lookups> GetLookupsWithValuesForReviewQuery() =>
                                    context.Lookups
                                    .Where(lookups => lookups.LookupsValues.Any(lookupsValues => lookupsValues.Status == StatusEnum.REJECTED.ToString()));

        public async Task<int> GetLookupsWithValuesForReviewCounterAsync(CancellationToken cancellationToken)
        {
            return await GetLookupsWithValuesForReviewQuery().CountAsync(cancellationToken);
        }

        public async Task<IEnumerable<LookupForStewardHub>> GetLookupsWithValuesForReviewAsync(CancellationToken cancellationToken)
        {
            // Projects to the derived review type but returns it as the base LookupForStewardHub
            // sequence, fully loaded into a list before it is returned.
            return await GetLookupsWithValuesForReviewQuery().ProjectTo<LookupWithValuesForReviewForStewardHub>(mapper.ConfigurationProvider).ToListAsync(cancellationToken);
        }

        private async Task<Dictionary<int, int>> GetIdsOfLookupsWithNumberOfColumnsToImportAsync(bool dataProfilingIsDisabled, CancellationToken cancellationToken)
        {
            // Keeps only columns linked to a lookup, never synchronized (null date), not in status
            // "D" and with source "DBMS". Each database field comes from the table's database, or
            // from the report's database when the column has no table.
            var allColumns = await context.Columns.Where(columns => columns.LookupId != null && columns.LastLookupSynchronizationDate == null &&
                                                                    columns.Status != "D" &&
                                                                    columns.Source == "DBMS")
                                                        .Select(columns => new ColumnInfoForProfilingVerification()
                                                        {
                                                            LookupId = columns.LookupId,
                                                            DatabaseType = columns.Table == null ? columns.Report.Database.Type : columns.Table.Database.Type,
                                                            DatabaseId = columns.Table == null ? columns.Report.Database.DatabaseId : columns.Table.Database.DatabaseId,
                                                            IsCustomConnector = columns.Table == null ? columns.Report.Database.IsCustomConnector : columns.Table.Database.IsCustomConnector,
                                                            CustomConnectorFilePath = columns.Table == null ? columns.Report.Database.CustomConnectorFilePath : columns.Table.Database.CustomConnectorFilePath,
                                                            CustomConnectorId = columns.Table == null ? columns.Report.Database.CustomConnectorId : columns.Table.Database.CustomConnectorId

                                                        }).ToListAsync(cancellationToken);

            // Runs in memory after loading. Columns are grouped by DatabaseId and eligibility is
            // computed once per database from the first column of the group, so columns from
            // databases 5, 5 and 9 lead to two checks, not three.
            var databasesOfColumnsProfilingInfo = allColumns.GroupBy(x => x.DatabaseId).ToDictionary(x => x.Key, y => LookupsHelper.CanAddValuesFromDatabase(SharedDatabaseTypeEnum.StringToType(y.First().DatabaseType),
                                                         CustomConnectorHelper.CheckIfUsedCustomConnectorSupportsProfilingByDatabaseId(y.First().IsCustomConnector, y.First().CustomConnectorFilePath, y.First().CustomConnectorId), dataProfilingIsDisabled));

            // Every DatabaseId has a key because the dictionary was built from the same list.
            // Columns of eligible databases are then counted per lookup: three such columns for
            // lookup 12 give {12: 3}. LookupId.Value cannot fail here because the query excluded
            // null lookup IDs.
            return allColumns.Where(x => databasesOfColumnsProfilingInfo[x.DatabaseId])
                             .GroupBy(x => x.LookupId.Value)
                             .ToDictionary(x => x.Key, y => y.Count());
        }

        public async Task<int> GetLookupsWithColumnsToImportCounterAsync(bool dataProfilingIsDisabled, CancellationToken cancellationToken)
        {
            var lookupWithNumberOfColumnsToImport = await GetIdsOfLookupsWithNumberOfColumnsToImportAsync(dataProfilingIsDisabled, cancellationToken);

            // The number of distinct lookups (dictionary keys), not the number of columns.
            return lookupWithNumberOfColumnsToImport.Count;
        }

        public async Task<IEnumerable<LookupForStewardHub>> GetLookupsWithColumnsToImportAsync(bool dataProfilingDisabled, CancellationToken cancellationToken)
        {
            var lookupWithNumberOfColumnsToImport = await GetIdsOfLookupsWithNumberOfColumnsToImportAsync(dataProfilingDisabled, cancellationToken);

            var lookupsIds = lookupWithNumberOfColumnsToImport;

            // The Contains over the keys limits the lookups to those found by the helper, so an
            // empty dictionary gives an empty list. The whole dictionary is passed to ProjectTo as
            // the parameter named lookupsIds, where the mapping configuration can reference it.
            return await context.Lookups.Where(x => lookupsIds.Keys.Contains(x.LookupId))
                                        .ProjectTo<LookupForStewardHub>(mapper.ConfigurationProvider,
                                                                        new
                                                                        {
                                                                            lookupsIds = lookupsIds
                                                                        }).ToListAsync(cancellationToken);
        }

        private async Task<Dictionary<int, int>> GetIdsOfLookupsWithNumberOfColumnsToRefreshAsync(bool dataProfilingIsDisabled, CancellationToken cancellationToken)
        {
            // Same filter as the import query except for the date. The date must be earlier than
            // midnight 30 days before today, so a sync on any time of that day is excluded and one
            // 31 days back counts. Null dates never pass the comparison, so never-synchronized
            // columns appear only in the import category.
            var allColumns = await context.Columns.Where(columns => columns.LookupId != null && columns.LastLookupSynchronizationDate < DateTime.Today.AddDays(-30) &&
                                                                columns.Status != "D" &&
                                                                columns.Source == "DBMS")
                                        .Select(columns => new ColumnInfoForProfilingVerification()
                                        {
                                            LookupId = columns.LookupId,
                                            DatabaseType = columns.Table == null ? columns.Report.Database.Type : columns.Table.Database.Type,
                                            DatabaseId = columns.Table == null ? columns.Report.Database.DatabaseId : columns.Table.Database.DatabaseId,
                                            IsCustomConnector = columns.Table == null ? columns.Report.Database.IsCustomConnector : columns.Table.Database.IsCustomConnector,
                                            CustomConnectorFilePath = columns.Table == null ? columns.Report.Database.CustomConnectorFilePath : columns.Table.Database.CustomConnectorFilePath,
                                            CustomConnectorId = columns.Table == null ? columns.Report.Database.CustomConnectorId : columns.Table.Database.CustomConnectorId

                                        }).ToListAsync(cancellationToken);

            // Same per-database eligibility check as the import helper, one call per distinct
            // DatabaseId based on the group's first column.
            var databasesOfColumnsProfilingInfo = allColumns.GroupBy(x => x.DatabaseId).ToDictionary(x => x.Key, y => LookupsHelper.CanAddValuesFromDatabase(SharedDatabaseTypeEnum.StringToType(y.First().DatabaseType),
                                                         CustomConnectorHelper.CheckIfUsedCustomConnectorSupportsProfilingByDatabaseId(y.First().IsCustomConnector, y.First().CustomConnectorFilePath, y.First().CustomConnectorId), dataProfilingIsDisabled));

            // The null-forgiving operator only silences the compiler. The query already excluded
            // columns without a lookup.
            return allColumns.Where(columnInfoForProfilingVerification => databasesOfColumnsProfilingInfo[columnInfoForProfilingVerification.DatabaseId])
                             .GroupBy(x => x.LookupId!.Value)
                             .ToDictionary(x => x.Key, y => y.Count());
        }

        public async Task<int> GetLookupsWithColumnsToRefreshCounterAsync(bool dataProfilingIsDisabled, CancellationToken cancellationToken)
        {
            var lookupWithNumberOfColumnsToRefresh = await GetIdsOfLookupsWithNumberOfColumnsToRefreshAsync(dataProfilingIsDisabled, cancellationToken);

            // Counts lookups, not the columns behind them.
            return lookupWithNumberOfColumnsToRefresh.Count;
        }

        public async Task<IEnumerable<LookupForStewardHub>> GetLookupsWithColumnsToRefreshAsync(bool dataProfilingIsDisabled, CancellationToken cancellationToken)
        {
            var lookupWithNumberOfColumnsToRefresh = await GetIdsOfLookupsWithNumberOfColumnsToRefreshAsync(dataProfilingIsDisabled, cancellationToken);

            var lookupsIds = lookupWithNumberOfColumnsToRefresh;

            // Same lookup selection and parameterized projection as the import list, driven by the
            // refresh dictionary.
            return await context.Lookups.Where(lookups => lookupsIds.Keys.Contains(lookups.LookupId))
                                        .ProjectTo<LookupForStewardHub>(mapper.ConfigurationProvider,
                                                                        new
                                                                        {
                                                                            lookupsIds = lookupsIds
                                                                        }).ToListAsync(cancellationToken);
        }

        /// <summary>
        /// Matches lookups that have no value in status ACCEPTED, which includes lookups with no
        /// values at all. A lookup with only rejected values matches both this query and the review
        /// query.
        /// </summary>
        private IQueryable<Lookups> GetLookupsForValuesDefiningQuery() => context.Lookups.Where(lookups => !lookups.LookupsValues.Any(x => x.Status == StatusEnum.ACCEPTED.ToString()));
        public async Task<int> GetLookupsForValuesDefiningCounterAsync(CancellationToken cancellationToken)
        {
            return await GetLookupsForValuesDefiningQuery().CountAsync(cancellationToken);
        }

        public async Task<IEnumerable<LookupForStewardHub>> GetLookupsForValuesDefiningAsync(CancellationToken cancellationToken)
        {
            // Unlike the column-based lists, this projection needs no parameters because no
            // per-lookup counts are computed.
            return await GetLookupsForValuesDefiningQuery().ProjectTo<LookupForStewardHub>(mapper.ConfigurationProvider).ToListAsync(cancellationToken);
        }
    }
}
