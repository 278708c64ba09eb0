/*
 * Builds Azure storage account objects from connection strings: one from the CloudAccount
 * settings, choosing https or http by its SecureConnection flag, and one for the local development
 * storage emulator.
 */
using System;
using Microsoft.WindowsAzure;
namespace CloudHelper.Azure
{
    static class AzureAccount
    {
        
        internal static CloudStorageAccount GetStorageAccount()
        {
            string connectionString = "DefaultEndpointsProtocol={0};AccountName={1};AccountKey={2}";
           
            // Fills the three placeholders in order with the protocol, the account name and the
            // account key.
            connectionString = String.Format(connectionString,
            CloudAccount.SecureConnection ? "https" : "http", CloudAccount.AccountName, CloudAccount.AccountKey);
            return CloudStorageAccount.Parse(connectionString);
        }
        internal static CloudStorageAccount GetDevelopmentStorageAccount()
        {
            string connstr = "UseDevelopmentStorage=true;" + "DevelopmentStorageProxyUri=http://127.0.0.1:10000";
            return CloudStorageAccount.Parse(connstr); 
        }
    }
}
