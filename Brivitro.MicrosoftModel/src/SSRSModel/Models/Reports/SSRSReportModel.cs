/*
 * Holds the top-level columns of one report under its external id; NextPosition hands out 1, 2, 3
 * on successive reads, so every read consumes a number.
 */
using Brivitro.MicrosoftModel.SSRSModel.Models.CatalogItems;
using System.Collections.Generic;

namespace Brivitro.MicrosoftModel.SSRSModel.Models.Reports
{
    public class SSRSReportModel
    {
        private int position = 0;

        public int NextPosition
        {
            get
            {
                position++;
                return position;
            }
        }

        public string ExternalId { get; set; }

        public List<SSRSReportColumn> Columns { get; }

        public SSRSReportModel(string externalId)
        {
            this.Columns = new List<SSRSReportColumn>();
            this.ExternalId = externalId;
        }
    }
}
