/*
 * Turns strings into Base64 ciphertext and back with Rijndael, using a key and IV that
 * PasswordDeriveBytes derives from the static password field. The public string methods convert
 * between text and bytes (UTF-16 via Encoding.Unicode, plus Base64). The private single-argument
 * overloads derive the key and IV, and the three-argument overloads run a CryptoStream over a
 * MemoryStream. Both directions read the same field, so text only round-trips while key holds the
 * same value.
 */
using System.Text;
using System.IO;
using System;
using Microsoft.Win32;
using System.Security.Cryptography;

namespace DashUI
{
    class Crypto
    {
        #region "Functions"
        public static string Encrypt(string clearText)
        {
            return Encrypt(Encoding.Unicode.GetBytes(clearText));
        }

        /// <summary>
        /// The input must be valid Base64, or Convert.FromBase64String throws a FormatException
        /// before any decryption starts.
        /// </summary>
        public static string Decrypt(string cipherText)
        {
            return Decrypt(Convert.FromBase64String(cipherText));
        }

        private static string Encrypt(byte[] data)
        {
            byte[] saltBytes = new byte[] {0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
                                0x00 };
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(Crypto.encryptionKey, saltBytes);
            // The 32 key bytes and then the 16 IV bytes are read in order from one
            // PasswordDeriveBytes instance, and Decrypt repeats that exact order to get the same
            // pair. 32 bytes gives a 256-bit key, and 16 bytes matches Rijndael's default 128-bit
            // block.
            byte[] encryptKey = pdb.GetBytes(32);
            byte[] IV = pdb.GetBytes(16);

            return Convert.ToBase64String(Crypto.Encrypt(data, encryptKey, IV));
        }

        private static byte[] Encrypt(byte[] clearData, byte[] Key, byte[] IV)
        {
            MemoryStream ms = new MemoryStream();
            Rijndael alg = Rijndael.Create();

            alg.Key = Key;
            alg.IV = IV;

            CryptoStream cs = new CryptoStream(ms, alg.CreateEncryptor(), CryptoStreamMode.Write);

            cs.Write(clearData, 0, clearData.Length);

            // Closing the CryptoStream flushes the final padded block into the MemoryStream, so
            // reading ms before this would miss it. MemoryStream.ToArray still works after the
            // stream is closed.
            cs.Close();
            return ms.ToArray();
        }

        private static string Decrypt(byte[] data)
        {
            byte[] saltBytes = new byte[] {0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
                                0x00 };
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(Crypto.key, saltBytes);
            byte[] decryptKey = pdb.GetBytes(32);
            byte[] IV = pdb.GetBytes(16);

            byte[] clearBytes = Crypto.Decrypt(data, decryptKey, IV);

            return Encoding.Unicode.GetString(clearBytes);
        }

        private static byte[] Decrypt(byte[] cipherData, byte[] Key, byte[] IV)
        {
            MemoryStream ms = new MemoryStream();
            Rijndael alg = Rijndael.Create();

            alg.Key = Key;
            alg.IV = IV;

            CryptoStream cs = new CryptoStream(ms, alg.CreateDecryptor(), CryptoStreamMode.Write);

            cs.Write(cipherData, 0, cipherData.Length);
            // Closing processes the last block and strips its padding, so a wrong key or damaged
            // ciphertext usually surfaces here as a CryptographicException.
            cs.Close();

            return ms.ToArray();
        }
        #endregion

        #region "Members"
        private static string encryptionKey = string.Empty;

        /// <summary>
        /// Public access to the one password both directions read; changing it means ciphertext
        /// made under the earlier value no longer decrypts.
        /// </summary>
        public static string key
        {
            get { return encryptionKey; }
            set { encryptionKey = value; }
        }
        #endregion
    }
}
