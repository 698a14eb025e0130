using System.Collections.Generic;
using ElvoNex.Datenzugriff;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Reads table wgrp.
    /// </summary>
    public class WgrpImplementation : TabellenZugriff<Wgrp>, IWgrpService
    {
        /// <summary>
        /// The groups of a customer are the rows whose wgrp_gln_kunde is its GLN.
        /// </summary>
        public IList<Wgrp> HoleAlleGruppenFuer(ServerParameter parameter, string kundeGln)
        {
            return HoleAlleFuerFilter(parameter, new List<Filterkriterium>
            {
                Filterkriterium.FilterkriteriumFuer(Filtertyp.Startfilter, Operator.Gleich, "wgrp_gln_kunde", kundeGln)
            });
        }
    }
}
