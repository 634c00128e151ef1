// Stand-in for the AWSSDK.QuickSight package: the definition of an analysis.
using System;
using System.Collections.Generic;

namespace Amazon.QuickSight.Model
{
    public class AnalysisDefinition
    {
        public List<DataSetIdentifierDeclaration> DataSetIdentifierDeclarations { get; set; }
        public List<SheetDefinition> Sheets { get; set; }
        public List<CalculatedField> CalculatedFields { get; set; }
    }
}
