using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Configuration;
using System.Globalization;
using System.Linq;
using System.Reflection;
using GlobaleDefinitionen;
using MySqlConnector;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Reads the rows of the table named like T in lower case and fills T's public properties by
    /// column name. A filter list becomes the WHERE clause by one rule: the entries of a list all
    /// hold (AND), except its alternatives, which are joined with OR into one bracket that holds
    /// beside the rest; alternatives are the entries of type Oder or HerstInfo, and every entry of
    /// an Oder group. An entry with a FilterListe is the bracket of that list; any other compares
    /// its Tabellenfeld (up to the first blank) by its Operator with Wert as a parameter, and
    /// SelectIn puts Wert verbatim into IN (...). An empty filter list selects no rows.
    /// </summary>
    public class TabellenZugriff<T> where T : new()
    {
        protected static readonly string _Tabelle = typeof(T).Name.ToLowerInvariant();

        public ObservableCollection<T> HoleAlleFuerFilter(ServerParameter parameter, IList<Filterkriterium> filter)
        {
            return new ObservableCollection<T>(_Lese("SELECT * FROM " + _Tabelle, filter, string.Empty));
        }

        protected static MySqlConnection _OeffneVerbindung()
        {
            var verbindung = new MySqlConnection(ConfigurationManager.ConnectionStrings["Datenbank"].ConnectionString);
            verbindung.Open();
            return verbindung;
        }

        /// <summary>
        /// Runs select, the WHERE clause of the filter and anhang (ORDER BY, LIMIT); weitere are
        /// the named parameters that select uses.
        /// </summary>
        protected static List<T> _Lese(string select, IList<Filterkriterium> filter, string anhang, params MySqlParameter[] weitere)
        {
            var ergebnis = new List<T>();
            using (var verbindung = _OeffneVerbindung())
            using (var befehl = _ErstelleBefehl(verbindung, select, filter, anhang, weitere))
            using (var leser = befehl.ExecuteReader())
            {
                while (leser.Read())
                {
                    ergebnis.Add(_Fuelle(leser));
                }
            }
            return ergebnis;
        }

        protected static void _FuehreAus(string befehlstext, IList<Filterkriterium> filter)
        {
            using (var verbindung = _OeffneVerbindung())
            using (var befehl = _ErstelleBefehl(verbindung, befehlstext, filter, string.Empty))
            {
                befehl.ExecuteNonQuery();
            }
        }

        protected static string _Begrenzung(string maxErgebnismenge)
        {
            return string.IsNullOrEmpty(maxErgebnismenge) ? string.Empty : " LIMIT " + int.Parse(maxErgebnismenge, CultureInfo.InvariantCulture);
        }

        private static MySqlCommand _ErstelleBefehl(MySqlConnection verbindung, string text, IList<Filterkriterium> filter, string anhang, params MySqlParameter[] weitere)
        {
            var befehl = verbindung.CreateCommand();
            befehl.Parameters.AddRange(weitere);
            var bedingung = filter.Any() ? _ErstelleBedingung(filter, befehl, false) : "FALSE";
            befehl.CommandText = text + " WHERE " + bedingung + " " + anhang;
            return befehl;
        }

        private static string _ErstelleBedingung(IEnumerable<Filterkriterium> filter, MySqlCommand befehl, bool alleAlternativ)
        {
            var und = new List<string>();
            var oder = new List<string>();
            foreach (var kriterium in filter)
            {
                var text = kriterium.FilterListe != null
                    ? "(" + _ErstelleBedingung(kriterium.FilterListe, befehl, kriterium.Filtertyp == Filtertyp.Oder) + ")"
                    : _ErstelleVergleich(kriterium, befehl);
                var istAlternative = alleAlternativ || kriterium.Filtertyp == Filtertyp.Oder || kriterium.Filtertyp == Filtertyp.HerstInfo;
                (istAlternative ? oder : und).Add(text);
            }
            if (oder.Any())
            {
                und.Add("(" + string.Join(" OR ", oder) + ")");
            }
            return string.Join(" AND ", und);
        }

        private static string _ErstelleVergleich(Filterkriterium kriterium, MySqlCommand befehl)
        {
            var feld = kriterium.Tabellenfeld.Split(' ')[0];
            if (kriterium.Operator == Operator.SelectIn)
            {
                return feld + " IN (" + kriterium.Wert + ")";
            }
            var name = "@p" + befehl.Parameters.Count;
            befehl.Parameters.AddWithValue(name, kriterium.Wert);
            return feld + " " + kriterium.Operator + " " + name;
        }

        private static T _Fuelle(MySqlDataReader leser)
        {
            var zeile = new T();
            for (var i = 0; i < leser.FieldCount; i++)
            {
                var eigenschaft = typeof(T).GetProperty(leser.GetName(i), BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                if (eigenschaft == null || leser.IsDBNull(i))
                {
                    continue;
                }
                var typ = Nullable.GetUnderlyingType(eigenschaft.PropertyType) ?? eigenschaft.PropertyType;
                eigenschaft.SetValue(zeile, Convert.ChangeType(leser.GetValue(i), typ, CultureInfo.InvariantCulture));
            }
            return zeile;
        }
    }
}
