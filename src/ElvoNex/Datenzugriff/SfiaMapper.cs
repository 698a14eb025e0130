using System;
using System.Collections.Generic;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Reads table sfia.
    /// </summary>
    public class SfiaMapper : TabellenZugriff<Sfia>, ISfiaMapper
    {
        /// <summary>
        /// The window-display articles changed after the given time.
        /// </summary>
        public List<Sfia> HoleSchaufensterArtikelImportSeit(ServerParameter parameter, DateTime seit)
        {
            return _Lese("SELECT * FROM sfia", Filterkriterium.FilterkriterienFuer<Sfia>(Filtertyp.Startfilter, Operator.GroesserAls, x => x.sfia_editdat, seit), "ORDER BY sfia_editdat");
        }
    }
}
