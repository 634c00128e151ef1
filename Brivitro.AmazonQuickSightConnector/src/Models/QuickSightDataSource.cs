/*
 * Wraps a described QuickSight data source with its id, name and timestamps. It adds connection
 * details derived from the source's parameters by ConnectionDetailsFactory.
 * CloudStorageConnectionDetails is null unless there is an S3 manifest bucket, and
 * ConnectionDetails is null unless the source is one of the relational kinds the factory handles.
 * The raw DataSource is kept for callers that need other fields.
 */
using Amazon.QuickSight.Model;
using Brivitro.AmazonQuickSightConnector.Factories;
using Brivitro.Model.Data.DataLineage;
using Brivitro.Model.Data.Interfaces;
using System;

namespace Brivitro.AmazonQuickSightConnector.Models
{
    public class QuickSightDataSource
    {
        public string Id { get; private set; }
        public string Name { get; private set; }
        public DateTime CreatedTime { get; private set; }
        public DateTime LastUpdatedTime { get; private set; }
        public ICloudStorageConnectionDetails CloudStorageConnectionDetails { get; private set; }
        public ConnectionDetails ConnectionDetails { get; private set; }
        public DataSource SourceDataSource { get; private set; }
        public QuickSightDataSource(DataSource dataSource)
        {
            this.Id = dataSource.DataSourceId;
            this.Name = dataSource.Name;
            this.CreatedTime = dataSource.CreatedTime;
            this.LastUpdatedTime = dataSource.LastUpdatedTime;
            this.CloudStorageConnectionDetails = ConnectionDetailsFactory.GetCloudStorageConnectionDetails(dataSource.DataSourceParameters);
            this.ConnectionDetails = ConnectionDetailsFactory.GetConnectionDetails(dataSource.DataSourceParameters, dataSource.Type);
            this.CreatedTime = dataSource.CreatedTime;
            this.LastUpdatedTime = dataSource.LastUpdatedTime;
            this.SourceDataSource = dataSource;
        }
    }
}
