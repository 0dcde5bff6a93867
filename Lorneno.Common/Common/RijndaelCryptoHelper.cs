using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Lorneno.Common
{
    /// <summary>
    /// Encrypts text with Rijndael (AES, CBC, PKCS7 padding) into Base64 text, and back. The text
    /// is taken as UTF-8.
    /// </summary>
    public sealed class RijndaelCryptoHelper
    {
        private RijndaelCryptoHelper()
        {
        }

        public static string Encrypt(string sPlainText, CryptoSettings objSettings)
        {
            ArgumentValidation.CheckForNullReference(sPlainText, "sPlainText");
            using (RijndaelManaged objRijndael = new RijndaelManaged())
            using (ICryptoTransform objEncryptor = objRijndael.CreateEncryptor(objSettings.Key, objSettings.IV))
            {
                byte[] arrPlain = Encoding.UTF8.GetBytes(sPlainText);
                return Convert.ToBase64String(objEncryptor.TransformFinalBlock(arrPlain, 0, arrPlain.Length));
            }
        }

        /// <summary>
        /// Throws ArgumentNullException for null text, FormatException for text that is not
        /// Base64 and CryptographicException for text not encrypted with these settings.
        /// </summary>
        public static string Decrypt(string sEncryptedText, CryptoSettings objSettings)
        {
            ArgumentValidation.CheckForNullReference(sEncryptedText, "sEncryptedText");
            byte[] arrCipher = Convert.FromBase64String(sEncryptedText.Trim());
            using (RijndaelManaged objRijndael = new RijndaelManaged())
            using (ICryptoTransform objDecryptor = objRijndael.CreateDecryptor(objSettings.Key, objSettings.IV))
            {
                return Encoding.UTF8.GetString(objDecryptor.TransformFinalBlock(arrCipher, 0, arrCipher.Length));
            }
        }
    }
}
