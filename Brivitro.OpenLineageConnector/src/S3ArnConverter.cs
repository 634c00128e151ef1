/*
 * Prefixes a bucket name into an S3 ARN; blank names return null.
 */
namespace Brivitro.OpenLineageConnector;

public class S3ArnConverter
{
   public static string CreateArn(string bucket)
   {
      if (string.IsNullOrWhiteSpace(bucket))
      {
         return null;
      }

      return $"arn:aws:s3:::{bucket}";
   }
}
