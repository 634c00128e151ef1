/*
 * Names a downstream column and resolves the dataset identifier it refers to into that dataset's
 * id.
 */
using Amazon.QuickSight.Model;
using Brivitro.AmazonQuickSightConnector.Helpers;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.AmazonQuickSightConnector.Models
{
    public class QuickSightDownstreamColumn
    {
        public string ObjectId { get; set; }
        public string Name { get; set; }

        public QuickSightDownstreamColumn(string dataSetIdentifier, string name, List<DataSetIdentifierDeclaration> dataSetIdentifierDeclarations)
        {
            // The first declaration with a matching identifier wins; with no match, ObjectId stays
            // null.
            var dataSetArn = dataSetIdentifierDeclarations.FirstOrDefault(x => x.Identifier == dataSetIdentifier)?.DataSetArn;
            if (dataSetArn != null)
                ObjectId = ArnHelper.GetGuid(dataSetArn);
            Name = name;
        }
    }
}
