using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Shared.Enums
{
    /// <summary>
    /// Where SSIS packages are read from: a SQL Server catalog, a project deployment file or a file of .dtsx packages.
    /// </summary>
    public static class SSISConnectionTypeEnum
    {
        public enum SSISConnectionType
        {
            DtsxPackagesFile,
            ProjectDeploymentFile,
            SQLServer
        }
    }
}
