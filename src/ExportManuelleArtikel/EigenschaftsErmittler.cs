/*
 * Looks up a property value by enum member. The member's integer value, written as an
 * invariant-culture string, is matched against the Id of each entry in the list passed to
 * SetzeEigenschaftsListe. SetzeEigenschaftsListe must be called first, because Ermittle uses the
 * stored list directly.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using GlobaleDefinitionen;
using GlobaleDefinitionen.WebService;

namespace Implementationen.WebService.ExportManuelleArtikel
{
    public class EigenschaftsErmittler : IEigenschaftsErmittler
    {
        private IEnumerable<KatalogArtikelEigenschaft> _Eigenschaften;

        public void SetzeEigenschaftsListe(IEnumerable<KatalogArtikelEigenschaft> eigenschaften)
        {
            _Eigenschaften = eigenschaften;
        }

        public string Ermittle(Artikeleigenschaft artikelEigenschaft)
        {
            // For example, a member with value 5 matches Id "5". With duplicate Ids the first
            // entry wins, and with no match an empty string is returned.
            var artikeleigenschaft = _Eigenschaften.FirstOrDefault(e => e.Id == ((int)artikelEigenschaft).ToString(CultureInfo.InvariantCulture));
            if (artikeleigenschaft != null)
            {
                return artikeleigenschaft.Wert;
            }
            return string.Empty;
        }
    }
}
