/*
 * Maps a provider enum value to a provider: Azure gives a new Azure instance, any other value
 * gives null.
 */
using CloudHelper.Azure;

namespace CloudHelper
{
    public class CloudProviderFactory
    {
        public CloudProvider GetCloudProvider(EnumCloudProviders ProviderType)
        {
            if (ProviderType == EnumCloudProviders.Azure)
                return new Azure.Azure();
            else
                return null;
        }
    }
}
