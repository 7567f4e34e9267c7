using System;
using System.Security.Cryptography;
using System.Text;
using Password.Classes.IoOperations;
using ProbsolCollection.Classes;

namespace Password.Classes.Security
{
    /// <summary>
    /// AES in ECB mode with no salt, so the same text and key always give the same Base64 result.
    /// The log relies on that to compare a stored password with a freshly encrypted one.
    /// </summary>
    public static class EncryptDecrypt
    {
        const string Uid = "C1";

        /// <summary>
        /// With UseHashing the key is the SHA-256 hash of Key; without it Key's bytes are the key
        /// and must be 16, 24 or 32 bytes long.
        /// </summary>
        private static byte[] Transform(byte[] Data, string Key, bool UseHashing, bool Encrypt)
        {
            using (Aes aes = Aes.Create())
            {
                byte[] keyBytes = Encoding.UTF8.GetBytes(Key);
                if (UseHashing)
                {
                    using (SHA256 sha = SHA256.Create())
                    {
                        keyBytes = sha.ComputeHash(keyBytes);
                    }
                }
                aes.Key = keyBytes;
                aes.Mode = CipherMode.ECB;
                aes.Padding = PaddingMode.PKCS7;
                using (ICryptoTransform transform = Encrypt ? aes.CreateEncryptor() : aes.CreateDecryptor())
                {
                    return transform.TransformFinalBlock(Data, 0, Data.Length);
                }
            }
        }

        public static bool EncryptString(string Text, string Key, bool UseHashing, out string Result)
        {
            Result = null;
            string ErrNum = "1";
            try
            {
                Result = Convert.ToBase64String(Transform(Encoding.UTF8.GetBytes(Text), Key, UseHashing, true));
                return true;
            }
            catch (Exception ex)
            {
                EMessage.SetError(Uid, ErrNum, ex.Message);
            }
            return false;
        }

        /// <summary>
        /// Returns false, with Result null, when Text is not Base64 or the key is wrong.
        /// </summary>
        public static bool DecryptString(string Text, string Key, bool UseHashing, out string Result)
        {
            Result = null;
            string ErrNum = "2";
            try
            {
                Result = Encoding.UTF8.GetString(Transform(Convert.FromBase64String(Text), Key, UseHashing, false));
                return true;
            }
            catch (Exception ex)
            {
                EMessage.SetError(Uid, ErrNum, ex.Message);
            }
            return false;
        }

        /// <summary>
        /// True only when the file decrypts with Password into a password data file.
        /// </summary>
        public static bool IsFileValid(string Password, string FilePath)
        {
            return OpenFiles.OpenDataFile(FilePath, Password) != null;
        }
    }
}
