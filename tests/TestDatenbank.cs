/*
 * Gives the tests direct access to the database named Datenbank in the configuration. Each helper
 * opens its own connection, runs one statement and disposes the connection again. Test
 * parallelization is switched off for the whole assembly because the test classes empty and fill
 * the same tables.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using MySqlConnector;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Backend.Tests
{
    /// <summary>
    /// Rows for the tests: empties tables and inserts rows given as anonymous objects; encrypts like
    /// the customer's client does.
    /// </summary>
    public static class TestDatenbank
    {
        public static void Leere(params string[] tabellen)
        {
            foreach (var tabelle in tabellen)
            {
                _FuehreAus("DELETE FROM " + tabelle);
            }
        }

        /// <summary>
        /// One row from the members of the objects; a later object's member wins.
        /// </summary>
        public static void FuegeEin(string tabelle, params object[] teile)
        {
            // Example: FuegeEin("t", new { a = 1 }, new { a = 2, b = 3 }) builds INSERT INTO t (a,
            // b) VALUES (@a, @b) with a = 2 and b = 3.
            var spalten = new Dictionary<string, object>();
            foreach (var teil in teile)
            {
                foreach (var eigenschaft in teil.GetType().GetProperties())
                {
                    spalten[eigenschaft.Name] = eigenschaft.GetValue(teil);
                }
            }
            _FuehreAus(string.Format("INSERT INTO {0} ({1}) VALUES ({2})", tabelle, string.Join(", ", spalten.Keys), string.Join(", ", spalten.Keys.Select(x => "@" + x))),
                spalten.Select(x => new MySqlParameter("@" + x.Key, x.Value)).ToArray());
        }

        /// <summary>
        /// Returns the first column of the first row; MySQL returns COUNT(*) as a long, so the
        /// tests compare it with 0L.
        /// </summary>
        public static object Lies(string sql)
        {
            using (var verbindung = _Verbindung())
            using (var befehl = new MySqlCommand(sql, verbindung))
            {
                return befehl.ExecuteScalar();
            }
        }

        /// <summary>
        /// Uses AES in its default CBC mode with PKCS7 padding, takes key and IV from the app
        /// settings CryptoKey and CryptoIV, and returns the UTF-8 bytes encrypted as Base64.
        /// </summary>
        public static string Verschluessele(string text)
        {
            using (var aes = Aes.Create())
            using (var verschluessler = aes.CreateEncryptor(_Hex("CryptoKey"), _Hex("CryptoIV")))
            {
                var daten = Encoding.UTF8.GetBytes(text);
                return Convert.ToBase64String(verschluessler.TransformFinalBlock(daten, 0, daten.Length));
            }
        }

        private static byte[] _Hex(string schluessel)
        {
            var hex = ConfigurationManager.AppSettings[schluessel];
            // Reads two hex digits per byte, so "0a1B" gives { 0x0A, 0x1B }; an odd last digit is
            // dropped.
            return Enumerable.Range(0, hex.Length / 2).Select(i => Convert.ToByte(hex.Substring(2 * i, 2), 16)).ToArray();
        }

        private static void _FuehreAus(string sql, params MySqlParameter[] parameter)
        {
            using (var verbindung = _Verbindung())
            using (var befehl = new MySqlCommand(sql, verbindung))
            {
                befehl.Parameters.AddRange(parameter);
                befehl.ExecuteNonQuery();
            }
        }

        private static MySqlConnection _Verbindung()
        {
            var verbindung = new MySqlConnection(ConfigurationManager.ConnectionStrings["Datenbank"].ConnectionString);
            verbindung.Open();
            return verbindung;
        }
    }
}
