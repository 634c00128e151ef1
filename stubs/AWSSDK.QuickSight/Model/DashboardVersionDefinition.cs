// Stand-in for the AWSSDK.QuickSight package: the definition of a dashboard version.
using System;
using System.Collections.Generic;

namespace Amazon.QuickSight.Model
{
    public class DashboardVersionDefinition
    {
        public List<DataSetIdentifierDeclaration> DataSetIdentifierDeclarations { get; set; }
        public List<SheetDefinition> Sheets { get; set; }
        public List<CalculatedField> CalculatedFields { get; set; }
    }
}
