/*
 * Finds the catalogue article for a search. It validates the server and search parameters, picks
 * one AuswahlArtikel from the given list, and loads the full KatalogArtikel for that entry's
 * article and catalogue key through an IKatalogArtikelImplementation. _PruefeParameter copies the
 * search values into fields, so it must run before the selection step that reads them. An empty
 * list gives a new, empty KatalogArtikel and no load takes place.
 */
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;
using GlobaleDefinitionen.WebService;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Implementationen.WebService
{
    public class KatalogArtikelLader : IKatalogArtikelLader
    {
        public KatalogArtikelLader():this(new KatalogArtikelImplementation())
        {}

        public KatalogArtikelLader(IKatalogArtikelImplementation katalogArtikelImplementation)
        {
            _KatalogArtikelImplementation = katalogArtikelImplementation;
        }


        public KatalogArtikel ErmittelKatalogArtikelFuer(ServerParameter serverParameter, IList<AuswahlArtikel> auswahlArtikelListe, WsArtikelListenSuchParameter suchParameter)
        {
            _PruefeParameter(serverParameter, suchParameter, auswahlArtikelListe);

            var auswahlArtikel = _ErmittlePassendenAuswahlArtikel(auswahlArtikelListe);

            if (auswahlArtikel == null)
            {
                return new KatalogArtikel();
            }

            var katalogArtikelSchluessel = new KatalogArtikelSchluessel { ArtikelKey = auswahlArtikel.ArtikelKey, KatalogKey = auswahlArtikel.KatalogKey };

            return _KatalogArtikelImplementation.HoleKatalogArtikel(serverParameter, katalogArtikelSchluessel);
        }

        private void _PruefeParameter(ServerParameter serverParameter, WsArtikelListenSuchParameter suchParameter, IList<AuswahlArtikel> auswahlArtikelListe)
        {
            if (auswahlArtikelListe == null)
            {
                throw new ArgumentNullException("auswahlArtikelListe");
            }

            if (serverParameter == null)
            {
                throw new ArgumentNullException("serverParameter");
            }

            // A missing supplier GLN is reported as an ArgumentNullException naming the whole
            // suchParameter.
            if (string.IsNullOrEmpty(suchParameter.LiefHerstGln))
            {
                throw new ArgumentNullException("suchParameter");
            }

            _LieferantenGln = suchParameter.LiefHerstGln;
            // Katalog takes precedence; KatalogExact is used only when Katalog is null or
            // whitespace.
            _Katalognummer = string.IsNullOrWhiteSpace(suchParameter.Katalog) ? suchParameter.KatalogExact : suchParameter.Katalog;
            // Only an order number that starts with the exact, case-sensitive prefix EAN is used.
            // For "EAN0004012345" the first three characters are dropped, leaving "0004012345",
            // which then goes through EntferneFuehrendeNullen. Any other order number gives an
            // empty string.
            _Ean = _BestellNummerLeerOderKeineEan(suchParameter) ? string.Empty : suchParameter.BestNr.Substring(3).EntferneFuehrendeNullen();
        }

        private static bool _BestellNummerLeerOderKeineEan(WsArtikelListenSuchParameter suchParameter)
        {
            return string.IsNullOrWhiteSpace(suchParameter.BestNr) || !suchParameter.BestNr.StartsWith("EAN", StringComparison.Ordinal);
        }

        private AuswahlArtikel _ErmittlePassendenAuswahlArtikel(IList<AuswahlArtikel> auswahlArtikelListe)
        {
            List<AuswahlArtikel> gefilterteListe = null;
            List<AuswahlArtikel> passendeListe = null;

            // Entries with the latest LieferbarBisDate come first, so each later FirstOrDefault
            // takes the entry that is deliverable the longest.
            gefilterteListe = auswahlArtikelListe.OrderByDescending(x => x.LieferbarBisDate).ToList();

            if (gefilterteListe == null || !gefilterteListe.Any())
            {
                gefilterteListe = auswahlArtikelListe.OrderByDescending(x => x.LieferbarBis).ToList();
            }

            if (!string.IsNullOrEmpty(_LieferantenGln))
            {
                passendeListe = gefilterteListe.Where(x => x.LieferantenGln == _LieferantenGln).ToList();
            }
            else
            {
                passendeListe = gefilterteListe.ToList();
            }

            // Selection runs in this order. First it takes a supplier-GLN match that has the
            // requested catalogue number. If there is none, it takes the first entry of the whole
            // sorted list, whatever its GLN or catalogue. Example: X (GLN A, catalogue 5) and Y
            // (GLN B, catalogue 7), searched with GLN A and catalogue 7, give no match, so
            // whichever of X and Y sorts first is returned.
            if (passendeListe != null && passendeListe.Any())
            {
                var auswahlartikel = _SucheAuswahlArtikelFuerKatalog(passendeListe);

                if (_WurdeEinAuswahlArtikelGefunden(auswahlartikel))
                {
                    return auswahlartikel;
                }
            }

            return gefilterteListe.FirstOrDefault();
        }

        private static bool _WurdeEinAuswahlArtikelGefunden(AuswahlArtikel auswahlartikel)
        {
            return auswahlartikel != null;
        }

        private AuswahlArtikel _SucheAuswahlArtikelFuerKatalog(IList<AuswahlArtikel> auswahlArtikelListe)
        {
            // A null catalogue number accepts any entry, so the first GLN match is taken. An empty
            // string matches only entries whose KatalogNr is empty too.
            return auswahlArtikelListe.FirstOrDefault(x => _Katalognummer == null || x.KatalogNr == _Katalognummer);
        }

        private string _LieferantenGln;
        private string _Katalognummer;
        private string _Ean;

        private readonly IKatalogArtikelImplementation _KatalogArtikelImplementation;
    }
}
