/*
 * Cloud providers with fixed numeric values, Azure 0 and EC2 1.
 */
namespace CloudHelper
{
    public enum EnumCloudProviders
    {
        Azure=0,
        EC2=1,

    }
}
