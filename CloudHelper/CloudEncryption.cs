using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace CloudHelper
{
    /// <summary>
    /// Rijndael with a fixed key, used both as key and IV, so the same text always encrypts to the
    /// same result. Encrypted text is written as hexadecimal digits, so it can serve as a registry
    /// value name or as XML text.
    /// </summary>
    public static class CloudEncryption
    {
        /// <summary>
        /// Eight characters, so its UTF-16 bytes make a 128-bit key.
        /// </summary>
        public static string Key
        {
            get { return "Kx7#pQ2w"; }
        }

        public static string Encrypt(string plainText)
        {
            byte[] data = Transform(Encoding.Unicode.GetBytes(plainText), true);
            return BitConverter.ToString(data).Replace("-", "");
        }

        /// <summary>
        /// Text that Encrypt did not produce throws.
        /// </summary>
        public static string Decrypt(string cipherText)
        {
            byte[] data = new byte[cipherText.Length / 2];
            for (int i = 0; i < data.Length; i++)
                data[i] = Convert.ToByte(cipherText.Substring(i * 2, 2), 16);
            return Encoding.Unicode.GetString(Transform(data, false));
        }

        /// <summary>
        /// Reverses the encryption of an uploaded file and writes the result to dest, replacing it.
        /// </summary>
        public static void DecryptFile(string source, string dest)
        {
            byte[] byteKey = Encoding.Unicode.GetBytes(Key);
            using (RijndaelManaged RM = new RijndaelManaged())
            using (FileStream reader = File.OpenRead(source))
            using (CryptoStream csStream = new CryptoStream(reader, RM.CreateDecryptor(byteKey, byteKey), CryptoStreamMode.Read))
            using (FileStream writer = File.Create(dest))
            {
                csStream.CopyTo(writer);
            }
        }

        private static byte[] Transform(byte[] data, bool encrypt)
        {
            byte[] byteKey = Encoding.Unicode.GetBytes(Key);
            using (RijndaelManaged RM = new RijndaelManaged())
            using (ICryptoTransform transform = encrypt ? RM.CreateEncryptor(byteKey, byteKey) : RM.CreateDecryptor(byteKey, byteKey))
            {
                return transform.TransformFinalBlock(data, 0, data.Length);
            }
        }
    }
}
