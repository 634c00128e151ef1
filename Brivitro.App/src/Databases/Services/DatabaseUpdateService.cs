/*
 * Saves edits to stored database-connection records through a unit of work. Most public methods
 * load the record by id, where a null id becomes 0 through GetValueOrDefault. If no record is
 * found they return false or do nothing; otherwise they copy fields from the incoming row and call
 * Update and then Save. Where a try block wraps the work, an exception goes to the optional
 * handler and the method returns false. The two private converters set which fields each path
 * overwrites: the base-information path leaves credentials, port, filter, SSL and SSH settings as
 * they are, and the full path rewrites them.
 */
using AutoMapper;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Enums;
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.Base.Tools;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Helpers.Extensions;
using Brivitro.Import.Enums;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Interfaces.Exceptions;
using Brivitro.Import.Interfaces.Synchronize;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;
using System;

namespace Brivitro.App.Databases.Services
{
    using Databases = Brivitro.Repository.EntityFrameworkModel.Models.Databases;
	public class DatabaseUpdateService : IDatabaseUpdateService
	{
		private readonly IUnitOfWork unitOfWork;
		private readonly IMapper mapper;

		public DatabaseUpdateService(IUnitOfWork unitOfWork, IMapper mapper)
		{
			this.unitOfWork = unitOfWork;
			this.mapper = mapper;
		}

		/// <summary>
		/// Builds a fresh model by mapping the sync row and then applying its custom fields, and
		/// passes it to the repository's Update; no Save is called in this method.
		/// </summary>
		public bool UpdateFromDatabaseSyncRow(DatabaseSyncRow databaseSyncRow,
			IExceptionHandler exceptionHandler = null)
		{
			try
			{
				Database model = mapper.Map<Database>(databaseSyncRow);
				CommonDBSupport.SetCustomFields(model, databaseSyncRow);
				unitOfWork.Database.Update(model);
			}
			catch (Exception ex)
			{
				exceptionHandler?.Handle(ex, "Error while updating database:");
				return false;
			}

			return true;
		}

		/// <summary>
		/// Returns false both when no record matches and when a step throws, so only the handler's
		/// output separates a missing record from a failure.
		/// </summary>
		public bool UpdateDatabasesBaseInformation(DatabaseRow databaseRow, IExceptionHandler exceptionHandler = null)
		{
			try
			{
				Databases databaseRecord = unitOfWork.Database.Get(databaseRow.Id.GetValueOrDefault());

				if (databaseRecord == null)
					return false;

				ConvertToUpdateDatabasesBaseInformation(databaseRow, databaseRecord);
				unitOfWork.Database.Update(databaseRecord);
				unitOfWork.Save();
			}
			catch (Exception ex)
			{
				exceptionHandler?.Handle(ex, "Error while updating manual database");
				return false;
			}

			return true;
		}

		public bool Update(DatabaseRow databaseRow, IExceptionHandler exceptionHandler = null)
		{
			// For MongoDB, CosmosDB and Neo4j rows set to connect by connection string, the
			// caller's row is changed: Password takes the connection string before
			// GetConnectionType reads the row, even if no record is found afterwards.
			if (databaseRow.Type == SharedDatabaseTypeEnum.DatabaseType.MongoDB
				|| databaseRow.Type == SharedDatabaseTypeEnum.DatabaseType.CosmosDB
				|| databaseRow.Type == SharedDatabaseTypeEnum.DatabaseType.Neo4j
			)
			{
				if (databaseRow.GeneralConnectionType == GeneralConnectionTypeEnum.GeneralConnectionType.ConnectionString)
					databaseRow.Password = databaseRow.ConnectionString;
			}

			string connectionTypeValue = ConnectionTypeService.GetConnectionType(databaseRow);

			Databases databaseRecord = unitOfWork.Database.Get(databaseRow.Id.GetValueOrDefault());

			if (databaseRecord == null)
				return false;

			// The field copy runs outside the try block, so an exception thrown while converting
			// reaches the caller instead of the handler.
			ConvertToUpdateDatabase(databaseRow, databaseRecord, connectionTypeValue);

			try
			{
				unitOfWork.Database.Update(databaseRecord);
				unitOfWork.Save();
			}
			catch (Exception ex)
			{
				exceptionHandler?.Handle(ex, "Error while updating database:");
				return false;
			}

			return true;
		}

		/// <summary>
		/// Has no exception handling and returns silently when no record matches; it stores the
		/// title as given, even when empty, whereas both converters keep the old title for empty
		/// input.
		/// </summary>
		public void UpdateTitle(int? databaseId, string newTitle)
		{
			Databases databaseRecord = unitOfWork.Database.Get(databaseId.GetValueOrDefault());

			if (databaseRecord == null)
				return;

			databaseRecord.Title = newTitle;

			unitOfWork.Database.Update(databaseRecord);
			unitOfWork.Save();
		}

		/// <summary>
		/// Stores the filter string as passed, while ConvertToUpdateDatabase stores the result of
		/// Filter.GetRulesXml().
		/// </summary>
		public bool UpdateFilter(int? databaseId, string filter, IExceptionHandler exceptionHandler = null)
		{
			try
			{
				Databases databaseRecord = unitOfWork.Database.Get(databaseId.GetValueOrDefault());

				if (databaseRecord == null)
					return false;

				databaseRecord.Filter = filter;

				unitOfWork.Database.Update(databaseRecord);
				unitOfWork.Save();
			}
			catch (Exception ex)
			{
				exceptionHandler?.Handle(ex, "Error while updating database's filter:");
				return false;
			}

			return true;
		}

		private void ConvertToUpdateDatabasesBaseInformation(DatabaseRow databaseRow, Databases databaseRecord)
		{
			databaseRecord.Name = databaseRow.Name;
			// A null or empty incoming title keeps the stored one, so a title can't be cleared
			// this way.
			databaseRecord.Title = string.IsNullOrEmpty(databaseRow.Title)
				? databaseRecord.Title
				: databaseRow.Title;
			databaseRecord.Host = databaseRow.Host;
			databaseRecord.Type = SharedDatabaseTypeEnum.TypeToString(databaseRow.Type);
			databaseRecord.ServiceName = databaseRow.ServiceName;
			databaseRecord.OracleSid = databaseRow.OracleSid;
			// For the three document and graph types the field holds the SRV marker when
			// MongoDBIsSrv is true and null otherwise; every other type stores its
			// InstanceIdentifier enum as a string.
			databaseRecord.InstanceIdentifier =
				databaseRow.Type == SharedDatabaseTypeEnum.DatabaseType.MongoDB
				|| databaseRow.Type == SharedDatabaseTypeEnum.DatabaseType.CosmosDB
				|| databaseRow.Type == SharedDatabaseTypeEnum.DatabaseType.Neo4j
				? databaseRow.MongoDBIsSrv ? SrvEnum.TypeToString(SrvEnum.Srv.SRV) : null
				: InstanceIdentifierEnum.TypeToString(databaseRow.InstanceIdentifier);
			// Three-way rule: null leaves the stored value, an empty string clears it to null, and
			// any other text replaces it. For example, "" gives null and "Sales" gives "Sales".
			databaseRecord.Description = databaseRow.Description == null
				? databaseRecord.Description
				: string.IsNullOrEmpty(databaseRow.Description)
					? null
					: databaseRow.Description;
			databaseRecord.DescriptionSearch = databaseRow.DescriptionSearch == null
				? databaseRecord.DescriptionSearch
				: string.IsNullOrEmpty(databaseRow.DescriptionSearch)
					? null
					: databaseRow.DescriptionSearch;
			// Driven by DescriptionSearch, not Description, so DescriptionPlain always ends up
			// equal to the DescriptionSearch just written.
			databaseRecord.DescriptionPlain = databaseRow.DescriptionSearch == null
				? databaseRecord.DescriptionPlain
				: string.IsNullOrEmpty(databaseRow.DescriptionSearch)
					? null
					: databaseRow.DescriptionSearch;
			databaseRecord.DbmsVersion = databaseRow.DbmsVersion.Shorten(500);
			databaseRecord.PerspectiveName = databaseRow.Perspective;
			databaseRecord.Param1 = databaseRow.Param1;
			databaseRecord.Param2 = databaseRow.Param2;
			databaseRecord.Param3 = databaseRow.Param3;
			databaseRecord.Param4 = databaseRow.Param4;
			databaseRecord.Param5 = databaseRow.Param5;
			databaseRecord.Param6 = databaseRow.Param6;
			databaseRecord.Param7 = databaseRow.Param7;
			databaseRecord.Param8 = databaseRow.Param8;
			databaseRecord.Param9 = databaseRow.Param9;
			databaseRecord.Param10 = databaseRow.Param10;
			databaseRecord.AppendOnlyImport = databaseRow.AppendOnlyImport;
			databaseRecord.ImportAutomaticLineage = databaseRow.ImportAutomaticLineage;
			databaseRecord.ParseSql = databaseRow.ParseSQL;
			databaseRecord.ImportBasicStatistics = databaseRow.ImportBasicStatistics;
			databaseRecord.ImportReportsUsage = databaseRow.ImportReportsUsage;
			databaseRecord.ImportCopyHistory = databaseRow.ImportCopyHistory;
			// Stamps the current login on every converted record, and ConvertToUpdateDatabase does
			// the same.
			databaseRecord.ModifiedBy = LoginStrategy.GetUserName();
		}

		private void ConvertToUpdateDatabase(DatabaseRow databaseRow, Databases databaseRecord, string connectionTypeValue)
		{
			databaseRecord.Name = databaseRow.Name;
			if (!string.IsNullOrEmpty(databaseRow.Title))
				databaseRecord.Title = databaseRow.Title;
			// For the three document and graph types the stored connection type comes from the
			// GeneralConnectionType enum; for other types it comes from the value that Update got
			// from ConnectionTypeService.
			databaseRecord.ConnectionType =
				databaseRow.Type == SharedDatabaseTypeEnum.DatabaseType.MongoDB
				|| databaseRow.Type == SharedDatabaseTypeEnum.DatabaseType.CosmosDB
				|| databaseRow.Type == SharedDatabaseTypeEnum.DatabaseType.Neo4j
				? GeneralConnectionTypeEnum.TypeToString(databaseRow.GeneralConnectionType)
				: connectionTypeValue;
			databaseRecord.Host = databaseRow.Host;
			databaseRecord.User = databaseRow.User;
			// The stored password is taken from PasswordEncrypted, not from the Password property
			// that Update may have just set.
			databaseRecord.Password = databaseRow.PasswordEncrypted;
			databaseRecord.Type = SharedDatabaseTypeEnum.TypeToString(databaseRow.Type);
			databaseRecord.Port = databaseRow.Port;
			databaseRecord.ServiceName = databaseRow.ServiceName;
			databaseRecord.OracleSid = databaseRow.OracleSid;
			databaseRecord.InstanceIdentifier =
				databaseRow.Type == SharedDatabaseTypeEnum.DatabaseType.MongoDB
				|| databaseRow.Type == SharedDatabaseTypeEnum.DatabaseType.CosmosDB
				|| databaseRow.Type == SharedDatabaseTypeEnum.DatabaseType.Neo4j
				? databaseRow.MongoDBIsSrv ? SrvEnum.TypeToString(SrvEnum.Srv.SRV) : null
				: InstanceIdentifierEnum.TypeToString(databaseRow.InstanceIdentifier);
			// A null Description leaves all three description fields alone and an empty one clears
			// all three. Otherwise Description and DescriptionPlain get the text and
			// DescriptionSearch gets its lowercase form under the current culture, so "Sales DB"
			// becomes "sales db".
			if (databaseRow.Description != null)
			{
				if (string.IsNullOrEmpty(databaseRow.Description))
				{
					databaseRecord.Description =
						databaseRecord.DescriptionSearch =
							databaseRecord.DescriptionPlain = null;
				}
				else
				{
					databaseRecord.DescriptionPlain =
						databaseRecord.Description = databaseRow.Description;
					// The null-conditional is redundant here, because this branch runs only for a
					// non-null, non-empty Description.
					databaseRecord.DescriptionSearch = databaseRow.Description?.ToLower();
				}
			}

			databaseRecord.WindowsAuthentication = databaseRow.WindowsAutentication;
			databaseRecord.DifferentSchema = databaseRow.UseDifferentSchema;
			databaseRecord.MultipleSchemas = databaseRow.HasMultipleSchemas;
			databaseRecord.Filter = databaseRow.Filter.GetRulesXml();
			databaseRecord.DbmsVersion = databaseRow.DbmsVersion?.Shorten(500);
			databaseRecord.AuthenticationDatabase = databaseRow.MongoDBAuthenticationDatabase;
			databaseRecord.ReplicaSet = databaseRow.MongoDBReplicaSet;
			databaseRecord.Multihost = databaseRow.MultiHost;
			databaseRecord.SslType = databaseRow.SSLType;
			databaseRecord.SslKeyPath = databaseRow.SSLSettings?.KeyPath;
			databaseRecord.SslCertPath = databaseRow.SSLSettings?.CertPath;
			databaseRecord.SslCaPath = databaseRow.SSLSettings?.CAPath;
			databaseRecord.ConnectionRole = databaseRow.ConnectionRole;
			databaseRecord.PerspectiveName = databaseRow.Perspective;
			databaseRecord.Param1 = databaseRow.Param1;
			databaseRecord.Param2 = databaseRow.Param2;
			databaseRecord.Param3 = databaseRow.Param3;
			databaseRecord.Param4 = databaseRow.Param4;
			databaseRecord.Param5 = databaseRow.Param5;
			databaseRecord.Param6 = databaseRow.Param6;
			databaseRecord.Param7 = databaseRow.Param7;
			databaseRecord.Param8 = databaseRow.Param8;
			databaseRecord.Param9 = databaseRow.Param9;
			databaseRecord.Param10 = databaseRow.Param10;
			databaseRecord.ImportAutomaticLineage = databaseRow.ImportAutomaticLineage;
			databaseRecord.ImportBasicStatistics = databaseRow.ImportBasicStatistics;
			databaseRecord.ImportReportsUsage = databaseRow.ImportReportsUsage;
			databaseRecord.IsCustomConnector = databaseRow.IsCustomConnector;
			databaseRecord.CustomConnectorFilePath = databaseRow.CustomConnectorFilePath;
			databaseRecord.CustomConnectorId = databaseRow.CustomConnectorId;
			// A null ParseSQL defaults to true on this path, while the base-information path
			// copies it unchanged.
			databaseRecord.ParseSql = databaseRow.ParseSQL ?? true;
			databaseRecord.ImportCopyHistory = databaseRow.ImportCopyHistory;
			// The SSH settings are stored as the row's JSON string without parsing.
			databaseRecord.SshConnectionDetails = databaseRow.SSHConnectionDetailsJson;
			databaseRecord.AppendOnlyImport = databaseRow.AppendOnlyImport;
			databaseRecord.ModifiedBy = LoginStrategy.GetUserName();
		}
	}
}
