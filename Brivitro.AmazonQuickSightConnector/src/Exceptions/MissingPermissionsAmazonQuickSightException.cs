/*
 * Defines an exception carrying the list of missing permission names, whose message is a fixed
 * notice followed by each name on its own line.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.AmazonQuickSightConnector.Exceptions
{
    public class MissingPermissionsAmazonQuickSightException: Exception
    {
        public List<string> MissingPermissions { get; private set; }= new List<string>();

        public MissingPermissionsAmazonQuickSightException(List<string> missingPermissions)
        {
            MissingPermissions = missingPermissions;
        }

        public override string Message
        {
            get
            {
                // For ["A","B"] this gives the notice, a newline, A, a newline, then B; an empty
                // list leaves the notice plus one newline.
                return MESSAGE_LACK_OF_PERMISSIONS + Environment.NewLine + string.Join(Environment.NewLine, MissingPermissions);
            }
        }

        private const string MESSAGE_LACK_OF_PERMISSIONS = "To import Amazon QuickSight, your IAM user must have assigned permissions according to the Brivitro documentation. Missing permissions:";
    }
}
