/*
 * Wraps the foreign-key, primary-key and failure results of one key test and reduces them to a
 * single status.
 */
using Brivitro.DataSources.Base.PKFKTester.Model;

namespace Brivitro.App.Tools.KeysTesting
{
    public class FKTestResults
    {
        /// <summary>
        /// Null arguments are replaced with new empty results, so the three get-only properties are
        /// never null.
        /// </summary>
        public FKTestResults(FKTestResult fkResult, PKTestResult pkResult, FailResult failResult)
        {
            if (fkResult == null)
            {
                fkResult = new FKTestResult();
            }

            if (pkResult == null)
            {
                pkResult = new PKTestResult();
            }

            if (failResult == null)
            {
                failResult = new FailResult();
            }

            FkResult = fkResult;
            PkResult = pkResult;
            FailResult = failResult;
        }

        public FKTestResult FkResult { get; }
        public PKTestResult PkResult { get; }
        public FailResult FailResult { get; }

        /// <summary>
        /// FAIL wins over everything, so FK FAIL with PK OK gives FAIL. OK needs both tests to be
        /// OK. Any other mix, such as FK OK with a null PK value, gives UNKNOWN.
        /// </summary>
        public string GetResult()
        {
            if (FkResult?.FKTest == "FAIL" || PkResult?.PKTest == "FAIL")
            {
                return "FAIL";
            }
            else if (FkResult?.FKTest == "OK" && PkResult?.PKTest == "OK")
            {
                return "OK";
            }

            return "UNKNOWN";
        }
    }
}
