/*
 * Tallies three kinds of XML extraction failures and turns them into one message text. The
 * counters are public settable values, and GetMessage reads them at call time, so it reflects only
 * counts made before the call.
 */
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.App.Data.Dataverse
{
    internal class ImportErrorLog
    {
        public int XmlNameExtractionErrorCounter { get; set; }
        public int XmlViewAttributeExtractionErrorCounter { get; set; }
        public int XmlFormsSectionExtractionErrorCounter { get; set; }

        public ImportErrorLog()
        {
            XmlNameExtractionErrorCounter = 0;
            XmlViewAttributeExtractionErrorCounter = 0;
            XmlFormsSectionExtractionErrorCounter = 0;
        }

        /// <summary>
        /// Zero counters contribute nothing and the rest are joined with no separator, so counts 2,
        /// 0 and 1 give "2 object couldn't extract name from XML1 forms failed to load columns",
        /// and all zeros give an empty string.
        /// </summary>
        public string GetMessage()
        {
            // Null placeholders keep the fixed name, view, forms order and are filtered out before
            // joining.
            List<string> messages = new List<string>(3);
            messages.Add(XmlNameExtractionErrorCounter > 0 ? XmlNameExtractionErrorMessage() : null);
            messages.Add(XmlViewAttributeExtractionErrorCounter > 0 ? XmlViewAttributeExtractionErrorMessage() : null);
            messages.Add(XmlFormsSectionExtractionErrorCounter > 0 ? XmlFormsSectionExtractionErrorMessage() : null);

            string errorMessage = string.Join(string.Empty, messages.Where(msg => msg != null));
            return errorMessage;
        }

        private string XmlNameExtractionErrorMessage()
        {
            return $"{XmlNameExtractionErrorCounter} object couldn't extract name from XML";
        }
        private string XmlViewAttributeExtractionErrorMessage()
        {
            return $"{XmlViewAttributeExtractionErrorCounter} attributes weren't extracted for views";
        }
        private string XmlFormsSectionExtractionErrorMessage()
        {
            return $"{XmlFormsSectionExtractionErrorCounter} forms failed to load columns";
        }
    }
}
