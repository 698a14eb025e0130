using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ElvoNex.Datenzugriff;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Reads table wopt.
    /// </summary>
    public class WoptImplementation : TabellenZugriff<Wopt>, IWoptService
    {
        /// <summary>
        /// The option with this number for the customer number in UserId; a missing one gives
        /// default(T).
        /// </summary>
        public T HoleOption<T>(ServerParameter parameter, int nummer)
        {
            var option = _Lese("SELECT * FROM wopt", new List<Filterkriterium>
            {
                Filterkriterium.FilterkriteriumFuer(Filtertyp.Startfilter, Operator.Gleich, "wopt_nummer", nummer),
                Filterkriterium.FilterkriteriumFuer(Filtertyp.Startfilter, Operator.Gleich, "wopt_user", parameter.UserId)
            }, string.Empty).FirstOrDefault();
            return option == null ? default(T) : (T)Convert.ChangeType(option.wopt_wert, typeof(T), CultureInfo.InvariantCulture);
        }
    }
}
