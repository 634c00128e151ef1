/*
 * Turns a QuickSight data set, or one table inside it, into a report-typed synchronization object.
 * Each constructor first stores the database name and then calls the matching public Initialize
 * overload. That overload copies the identity fields, picks the data set or table subtype, and
 * calls the base Initialize last.
 */
using System;
using Brivitro.AmazonQuickSightConnector.Models;
using Brivitro.Model.Data.Object;
using Brivitro.Shared.Enums;

namespace Brivitro.AmazonQuickSightConnector.Models
{
    public class ObjectSynchronizationForAmazonQuickSightObject : ObjectSynchronizationReportLikeObject
    {
        public ObjectSynchronizationForAmazonQuickSightObject(QuickSightDataSet dataSet, string databaseName)
        {
            this.DatabaseName = databaseName;
            Initialize(dataSet);
        }
        public ObjectSynchronizationForAmazonQuickSightObject(QuickSightDataSetTable dataSetTable, string databaseName)
        {
            this.DatabaseName = databaseName;
            Initialize(dataSetTable);
        }
        public void Initialize(QuickSightDataSet dataSet)
        {
            ExternalId = dataSet.Id;
            // Blank or whitespace names fall back to the Id, so a data set named " " with Id
            // "ds-1" is named "ds-1".
            Name = String.IsNullOrWhiteSpace(dataSet.Name) ? dataSet.Id : dataSet.Name;
            CreateDate = dataSet.CreatedTime;
            ModifyDate = dataSet.LastUpdatedTime;
            Type = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Report);
            Subtype = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Report, SharedObjectSubtypeEnum.ObjectSubtype.QuickSightDataSet);

            // Runs only after every field above is set.
            base.Initialize();
        }

        public void Initialize(QuickSightDataSetTable dataSetTable)
        {
            // A table with no parent data set gets a null ParentExternalId. This overload sets no
            // create or modify dates.
            ParentExternalId = dataSetTable.ParentDataSet?.Id;
            ExternalId = dataSetTable.Id;
            Name = String.IsNullOrWhiteSpace(dataSetTable.Name) ? dataSetTable.Id : dataSetTable.Name;
            Definition = dataSetTable.Definition;
            Type = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Report);
            Subtype = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Report, SharedObjectSubtypeEnum.ObjectSubtype.QuickSightDataSetTable);

            base.Initialize();
        }
    }
}
