/*
 * Hashes a file's whole contents with MD5 or SHA-1 and returns the digest as a hex string, two
 * digits per byte, in lower or upper case as the caller asks. The two methods share this shape but
 * differ on failure. The MD5 variant turns any exception into an empty string, while the SHA-1
 * variant lets it reach the caller.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Security.Cryptography;

namespace UpgradeCollector.Function
{
    public class DataValidation
    {
        public static string GetMD5HashFromFile(string fileName,bool lowerCase)
        {
            try
            {
                FileStream file = new FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                MD5 md5 = new MD5CryptoServiceProvider();
                // The 16-byte digest becomes 32 hex characters; a byte of 0xAB appends "ab" or
                // "AB".
                byte[] retVal = md5.ComputeHash(file);
                file.Close();

                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < retVal.Length; i++)
                {
                    if (lowerCase)
                    {
                        sb.Append(retVal[i].ToString("x2"));
                    }
                    else
                    {
                        sb.Append(retVal[i].ToString("X2"));
                    }
                    
                }
                return sb.ToString();
            }
            catch (Exception)
            {
                return "";
            }
        }

        public static string GetSHA1HashFromFile(string fileName, bool lowerCase)
        {
            FileStream file = new FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            SHA1 sha1 = new SHA1CryptoServiceProvider();
            // SHA-1 yields 20 bytes, so the result is 40 hex characters.
            byte[] retVal = sha1.ComputeHash(file);
            file.Close();

            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < retVal.Length; i++)
            {
                if (lowerCase)
                {
                    sb.Append(retVal[i].ToString("x2"));
                }
                else
                {
                    sb.Append(retVal[i].ToString("X2"));
                }
            }
            return sb.ToString();
        }
    }
}
