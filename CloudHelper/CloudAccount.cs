/*
 * Constructing an instance copies its arguments into static fields, so the latest settings are
 * shared across the process and replace earlier ones.
 */
namespace CloudHelper
{
   public class CloudAccount
    {
     
       public static string AccountName;
       public static string AccountKey;
       public static bool SecureConnection;
       public static bool DevStorage;

       public CloudAccount(string AccName, string AccKey, bool SSL, bool Dev)
       {
           AccountName = AccName;
           AccountKey = AccKey;
           SecureConnection = SSL;
           DevStorage = Dev;
          
       }

     
    }
}
