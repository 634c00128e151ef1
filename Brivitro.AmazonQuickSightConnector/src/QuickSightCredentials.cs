/*
 * An immutable holder for the account id, key pair and region that QuickSightClientWrapper reads
 * from the connection string; the wrapper's requests take AwsAccountId from it.
 */
using Amazon;

public class QuickSightCredentials
{
    public string AwsAccountId { get; }
    public string AccessKey { get; }
    public string SecretKey { get; }
    public RegionEndpoint Region { get; }

    public QuickSightCredentials(
        string awsAccountId,
        string accessKey,
        string secretKey,
        RegionEndpoint region)
    {
        AwsAccountId = awsAccountId;
        AccessKey = accessKey;
        SecretKey = secretKey;
        Region = region;
    }
}
