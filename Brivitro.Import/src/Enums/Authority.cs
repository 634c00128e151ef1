/*
 * Names three authority kinds; declaration order gives AzureCloud 0, B2C 1, ADFS 2.
 */
namespace Brivitro.Import.Enums
{
    public enum Authority
    {
		AzureCloud,
		B2C,
		ADFS
	}
}
