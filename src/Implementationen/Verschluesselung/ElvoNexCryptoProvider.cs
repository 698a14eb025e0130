/*
 * Decrypts Base64 text with AES back to UTF-8, reading the hex key and IV from the app settings
 * again on every call and turning each into bytes through the hex helper.
 */
using System;
using System.Configuration;
using System.Security.Cryptography;
using System.Text;

namespace Implementationen.Verschluesselung
{
    /// <summary>
    /// AES (CBC, PKCS7) over Base64 text; key and IV are hex strings in the app settings CryptoKey
    /// and CryptoIV.
    /// </summary>
    public class ElvoNexCryptoProvider : ICryptoProvider
    {
        public string Decrypt(string verschluesselt)
        {
            using (var aes = Aes.Create())
            {
                // The key must come out at 16, 24 or 32 bytes, which is 32, 48 or 64 hex digits,
                // or the Key setter throws.
                aes.Key = _AusHex(ConfigurationManager.AppSettings["CryptoKey"]);
                aes.IV = _AusHex(ConfigurationManager.AppSettings["CryptoIV"]);
                var daten = Convert.FromBase64String(verschluesselt);
                using (var entschluessler = aes.CreateDecryptor())
                {
                    return Encoding.UTF8.GetString(entschluessler.TransformFinalBlock(daten, 0, daten.Length));
                }
            }
        }

        private static byte[] _AusHex(string hex)
        {
            // Each pair of digits gives one byte, so "0aFF" yields {0x0A, 0xFF}. An odd last digit
            // is dropped, and a missing setting throws here on Length.
            var bytes = new byte[hex.Length / 2];
            for (var i = 0; i < bytes.Length; i++)
            {
                bytes[i] = Convert.ToByte(hex.Substring(2 * i, 2), 16);
            }
            return bytes;
        }
    }
}
