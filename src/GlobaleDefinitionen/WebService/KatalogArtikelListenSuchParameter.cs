/*
 * Carries the criteria of a catalogue article list search: who the customer is, flags that change
 * what the customer may see, and optional search fields. UbernehmeAus fills it from the narrower
 * WsArtikelListenSuchParameter by copying the nine fields both types share, and leaves every other
 * field at its current value.
 */
using System;
using System.Collections.Generic;

namespace GlobaleDefinitionen.WebService
{
    /// <summary>
    /// The catalogue search: the customer, its flags and the search fields.
    /// </summary>
    public class KatalogArtikelListenSuchParameter
    {
        public string KundenGln { get; set; }
        public string KundenIln { get; set; }
        public string KundenNr { get; set; }
        /// <summary>
        /// ZastImplementation.HoleDatenFuerAuswahlArtikel has a parameter of this name. When that
        /// parameter is true, it joins wkli so that only suppliers assigned to the customer GLN
        /// remain.
        /// </summary>
        public bool KundenLieferantenErgaenzungNutzen { get; set; }
        public bool KundeHatEccVertrag { get; set; }
        public bool KundeNutztBte { get; set; }
        public bool KundeIstObdemex { get; set; }
        public bool KeineDoppletenArtikel { get; set; }
        public string CountryId { get; set; }
        public string BestNr { get; set; }
        public string Fedas { get; set; }
        public int JzKz { get; set; }
        public string Warengruppe { get; set; }
        public string Modell { get; set; }
        /// <summary>
        /// Nullable, so beside true and false it can be left unset.
        /// </summary>
        public bool? NosFaehig { get; set; }
        public DateTime? Liefertermin { get; set; }
        public string LiefHerstGln { get; set; }
        public bool NurHerstellerSuche { get; set; }
        public string Katalog { get; set; }
        public string KatalogExact { get; set; }
        public List<string> Eanliste { get; set; }
        public string HandelsmarkenBez { get; set; }
        public string Saisonbezeichnung { get; set; }
        public string Ausfuehrung { get; set; }
        public DateTime? LetzteArtikelAenderung { get; set; }

        /// <summary>
        /// Takes over every field of the single-article search.
        /// </summary>
        public void UbernehmeAus(WsArtikelListenSuchParameter suchparameter)
        {
            // Fields that only this type has, such as KundenGln, the flags, Fedas and
            // LetzteArtikelAenderung, are not touched here and keep whatever they held before.
            KundenIln = suchparameter.KundenIln;
            KundenNr = suchparameter.KundenNr;
            LiefHerstGln = suchparameter.LiefHerstGln;
            Katalog = suchparameter.Katalog;
            KatalogExact = suchparameter.KatalogExact;
            CountryId = suchparameter.CountryId;
            NosFaehig = suchparameter.NosFaehig;
            // Only the list reference is copied, so a later change to the list shows in both
            // parameter objects.
            Eanliste = suchparameter.Eanliste;
            BestNr = suchparameter.BestNr;
        }
    }
}
