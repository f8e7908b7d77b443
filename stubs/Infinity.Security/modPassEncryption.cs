// Stand-in for Infinity.Security.modPassEncryption (outside code, not on NuGet): the reversible password
// encryption IScanner uses for the passwords it stores and sends (Triple DES, key and IV from a fixed phrase,
// Base64 text), only the members IScanner calls.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Infinity.Security
{
    public static class modPassEncryption
    {
        private const string Phrase = "Infinity.Security.modPassEncryption";

        private static TripleDES CreateAlgorithm()
        {
            TripleDES des = TripleDES.Create();
            using (var derive = new Rfc2898DeriveBytes(Phrase, Encoding.ASCII.GetBytes("IScanner"), 1000))
            {
                des.Key = derive.GetBytes(24);
                des.IV = derive.GetBytes(8);
            }
            return des;
        }

        /// <summary>
        /// The password encrypted, as Base64 text; an empty password stays empty.
        /// </summary>
        public static string EncryptUserPassword(string Password)
        {
            if (Password.Length == 0)
                return string.Empty;
            using (TripleDES des = CreateAlgorithm())
            using (ICryptoTransform enc = des.CreateEncryptor())
            {
                byte[] plain = Encoding.UTF8.GetBytes(Password);
                return Convert.ToBase64String(enc.TransformFinalBlock(plain, 0, plain.Length));
            }
        }

        /// <summary>
        /// The password back from the text EncryptUserPassword made.
        /// </summary>
        public static string DecryptUserPassword(string EncryptedPassword)
        {
            if (EncryptedPassword.Length == 0)
                return string.Empty;
            using (TripleDES des = CreateAlgorithm())
            using (ICryptoTransform dec = des.CreateDecryptor())
            {
                byte[] cipher = Convert.FromBase64String(EncryptedPassword);
                return Encoding.UTF8.GetString(dec.TransformFinalBlock(cipher, 0, cipher.Length));
            }
        }
    }
}
