using System;
using System.Collections.Generic;
using System.Linq;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// The type name of each article property: its member name. The minimum order quantity is a
    /// packing unit too, so its name starts with "Verpackun" like theirs.
    /// </summary>
    public static class KatalogArtikelEigenschaftstypen
    {
        public static readonly IDictionary<Artikeleigenschaft, string> Typ = Enum.GetValues(typeof(Artikeleigenschaft))
            .Cast<Artikeleigenschaft>()
            .ToDictionary(x => x, x => x == Artikeleigenschaft.Mindestbestellmenge ? "VerpackungseinheitMindestbestellmenge" : x.ToString());
    }
}
