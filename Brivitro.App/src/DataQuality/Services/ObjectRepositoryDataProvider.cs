/*
 * Routes a request for a rule instance object's repository data by object type. The type string is
 * parsed, tables go to TableRepositoryDataProvider and columns to ColumnRepositoryDataProvider,
 * and each is built on this provider's unit of work. Any other outcome ends in an error Result,
 * and exceptions are turned into error Results instead of propagating to the caller.
 */
using Brivitro.DataQuality.Models;
using Brivitro.Shared.Enums;
using Brivitro.Shared.Tools.Utils;
using System;

namespace Brivitro.App.DataQuality.Services
{
    public class ObjectRepositoryDataProvider : IObjectRepositoryDataProvider
    {
        private Brivitro.App.Data.MetadataServer.IUnitOfWork unitOfWork;

        public ObjectRepositoryDataProvider(Brivitro.App.Data.MetadataServer.IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public Result<RuleInstanceObjectRepositoryData> GetObjectRepositoryData(int objectId,
            string objectType,
            SharedDatabaseTypeEnum.DatabaseType databaseType,
            bool isCustomConnector = false)
        {
            try
            {
                var objectTypeEnum = SharedObjectTypeEnum.StringToType(objectType);
                // StringToType yields a nullable enum; a null result skips the switch and falls
                // through to the unsupported-type error.
                if (objectTypeEnum.HasValue)
                {
                    switch (objectTypeEnum)
                    {
                        case SharedObjectTypeEnum.ObjectType.Table:
                            // The table path uses neither objectType nor isCustomConnector.
                            return new TableRepositoryDataProvider(unitOfWork)
                                .GetObjectRepositoryData(objectId, databaseType);
                        case SharedObjectTypeEnum.ObjectType.Column:
                            // Only the column path receives the raw objectType string and the
                            // custom-connector flag.
                            return new ColumnRepositoryDataProvider(unitOfWork)
                                .GetObjectRepositoryData(objectId, objectType, databaseType, isCustomConnector);
                    }
                }

                // Reached for strings that fail to parse and for parsed types other than Table and
                // Column. For objectType "X" the message reads "Unsupported object type X."
                return Result.Error<RuleInstanceObjectRepositoryData>($"Unsupported object type {objectType}.");
            }
            catch (Exception ex)
            {
                // Only the message is kept, so the exception type and stack trace do not reach the
                // caller.
                return Result.Error<RuleInstanceObjectRepositoryData>(ex.Message);
            }
        }
    }
}
