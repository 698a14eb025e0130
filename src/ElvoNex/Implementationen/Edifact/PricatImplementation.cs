using System;
using System.Linq;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using MySqlConnector;

namespace ElvoNex.Implementationen.Edifact
{
    /// <summary>
    /// Writes a catalogue: its header into prik, its positions into prip and its details into prim,
    /// both bound to the new header's key, in one transaction.
    /// </summary>
    public class PricatImplementation : TabellenZugriff<Prik>, IPricatService
    {
        public FehlerObjekt Speichere(ServerParameter parameter, Pricat katalog)
        {
            try
            {
                using (var verbindung = _OeffneVerbindung())
                using (var transaktion = verbindung.BeginTransaction())
                {
                    var keyPrik = _Einfuege(transaktion, "prik", katalog.Kopf, null);
                    katalog.Positionen.ForEach(x => _Einfuege(transaktion, "prip", x, keyPrik));
                    katalog.Details.ForEach(x => _Einfuege(transaktion, "prim", x, keyPrik));
                    transaktion.Commit();
                }
                return new FehlerObjekt();
            }
            catch (Exception e)
            {
                return new FehlerObjekt(e.Message);
            }
        }

        /// <summary>
        /// Inserts the members named after the table, and the header's key where one is given.
        /// </summary>
        private static long _Einfuege(MySqlTransaction transaktion, string tabelle, object zeile, long? keyPrik)
        {
            using (var befehl = new MySqlCommand { Connection = transaktion.Connection, Transaction = transaktion })
            {
                var spalten = zeile.GetType().GetProperties().Where(x => x.Name.StartsWith(tabelle + "_")).ToList();
                spalten.ForEach(x => befehl.Parameters.AddWithValue("@" + x.Name, x.GetValue(zeile)));
                var namen = spalten.Select(x => x.Name).ToList();
                if (keyPrik.HasValue)
                {
                    namen.Add(tabelle + "_key_prik");
                    befehl.Parameters.AddWithValue("@" + tabelle + "_key_prik", keyPrik.Value);
                }
                befehl.CommandText = string.Format("INSERT INTO {0} ({1}) VALUES ({2})", tabelle, string.Join(", ", namen), string.Join(", ", namen.Select(x => "@" + x)));
                befehl.ExecuteNonQuery();
                return befehl.LastInsertedId;
            }
        }
    }
}
