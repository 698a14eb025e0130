using ElvoNex.Datenzugriff;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Reads table wart.
    /// </summary>
    public class WartImplementation : TabellenZugriff<Wart>, IWartService
    {
        /// <summary>
        /// Records an access on the base article: one more access, at this time.
        /// </summary>
        public void AktualisiereZugriffsdaten(ServerParameter parameter, int keyWart)
        {
            _FuehreAus("UPDATE wart SET wart_zugriffe = wart_zugriffe + 1, wart_letzter_zugriff = NOW()",
                Filterkriterium.FilterkriterienFuer<Wart>(Filtertyp.Startfilter, Operator.Gleich, x => x.wart_key_wart, keyWart));
        }
    }
}
