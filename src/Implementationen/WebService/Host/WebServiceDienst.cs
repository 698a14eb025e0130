/*
 * Each SOAP operation is answered by a fresh job object, so no worker instance is shared between
 * requests. A customer operation first runs its own KundenPruefer on the encrypted GLN and number,
 * and _Pruefe turns a failed check into a fault before any job runs. After the check, the
 * decrypted values and flags are copied into the search parameters or into a ServerParameter, and
 * the job class gets them. Operations without customer arguments call their job class directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using ElvoNex.Implementationen.WebService;
using GlobaleDefinitionen;
using GlobaleDefinitionen.WebService;
using Implementationen.WebService.ExportManuelleArtikel;

namespace Implementationen.WebService.Host
{
    /// <summary>
    /// Creates the class of each job and hands on its input and result. The customer gate hands on
    /// the decrypted customer and the flags its check found.
    /// </summary>
    public class WebServiceDienst : IWebServiceDienst
    {
        public AuswahlArtikel[] HoleAuswahlArtikel(string kundenGln, string kundenNr, KatalogArtikelListenSuchParameter suchparameter, string sortierung)
        {
            // A new checker per call, because the decrypted customer and its flags are read from
            // its properties after the check.
            var pruefer = new KundenPruefer();
            // If the check fails, _Pruefe throws, so every later line sees only a customer that
            // passed.
            _Pruefe(pruefer.PruefeKunden(kundenGln, kundenNr), pruefer);
            // These lines overwrite whatever the client put into these fields with the values the
            // check found.
            suchparameter.KundenGln = pruefer.KundenGln;
            suchparameter.KundenNr = pruefer.KundenNr;
            suchparameter.KundeHatEccVertrag = pruefer.HatEccVertrag;
            suchparameter.KundeNutztBte = pruefer.NutztBte;
            return new AuswahlArtikelImplementation().HoleAlleFuer(suchparameter, sortierung);
        }

        public KatalogArtikelSchluessel[] HoleGeaenderteKatalogArtikel(string abdatum)
        {
            return new AuswahlArtikelImplementation().HoleGeaenderteKatalogArtikel(abdatum);
        }

        public KatalogArtikel[] HoleKatalogArtikel(string kundenGln, string kundenNr, string lieferantenGln, string land, KatalogArtikelSchluessel[] schluesselliste)
        {
            var pruefer = new KundenPruefer();
            // This overload also checks the supplier GLN. The job below gets that GLN as the
            // client sent it, along with the decrypted customer.
            _Pruefe(pruefer.PruefeKunden(kundenGln, kundenNr, lieferantenGln), pruefer);
            return new KatalogArtikelImplementation().HoleAlleFuer(_ServerParameter(pruefer), pruefer.KundenGln, pruefer.KundenNr, lieferantenGln, land, schluesselliste);
        }

        public KatalogArtikel HoleKatalogArtikelFuerSuche(string kundenGln, string kundenNr, WsArtikelListenSuchParameter suchparameter, string sortierung)
        {
            var pruefer = new KundenPruefer();
            _Pruefe(pruefer.PruefeKunden(kundenGln, kundenNr), pruefer);
            // Only the customer number is copied here, and this parameter type gets no GLN or
            // contract flags.
            suchparameter.KundenNr = pruefer.KundenNr;
            return new KatalogArtikelImplementation().HoleFuer(_ServerParameter(pruefer), suchparameter, sortierung);
        }

        public KatalogArtikel ErmittelKatalogArtikel(string kundenGln, string kundenNr, AuswahlArtikel[] auswahlArtikelListe, WsArtikelListenSuchParameter suchparameter)
        {
            var pruefer = new KundenPruefer();
            _Pruefe(pruefer.PruefeKunden(kundenGln, kundenNr), pruefer);
            suchparameter.KundenNr = pruefer.KundenNr;
            return new KatalogArtikelLader().ErmittelKatalogArtikelFuer(_ServerParameter(pruefer), auswahlArtikelListe, suchparameter);
        }

        public WebServiceBild[] HoleBilder(string kundenGln, string kundenNr, string[] eanliste)
        {
            var pruefer = new KundenPruefer();
            _Pruefe(pruefer.PruefeKunden(kundenGln, kundenNr), pruefer);
            // The ECC flag from the check decides which images come back. The tests expect a
            // customer without an ECC contract to get only rows without the ECC mark.
            return new ArtikelBildListenImplemantation().HoleBilder(pruefer.HatEccVertrag, eanliste).ToArray();
        }

        public List<QualibetBenutzerStatus> LegeBenutzerFuerQualibetAn(QualibetBenutzerAnlageParameter benutzerParameter)
        {
            return new BenutzerAnlageImplementation().LegeBenutzerFuerQualibetAn(benutzerParameter);
        }

        public LieferantenSuche[] SucheLieferanten(LieferantenSuchParameter suchparameter)
        {
            return new SucheLieferantenImplementation().HoleFuer(suchparameter).ToArray();
        }

        public WsLieferant[] HoleLieferanten(int[] wliekeys)
        {
            return new WsLieferantenImplementation().HoleFuer(wliekeys).ToArray();
        }

        public SchaufensterArtikelImport HoleSchaufensterArtikel(DateTime letzteAusfuehrung)
        {
            // There is no customer check here, so the job gets a default ServerParameter.
            return new SchaufensterArtikelImplementation().HoleAlleFuer(new ServerParameter(), letzteAusfuehrung);
        }

        public StkzEan[] HoleNeueSortimentskennzeichen(DateTime letzteAusfuehrung)
        {
            return new SortimentskennzeichenImplementation().HoleNeueSortimentskennzeichen(new ServerParameter(), letzteAusfuehrung);
        }

        public void SpeichereManuelleArtikel(string kundenGln, string kundenNr, ManuellerArtikel[] artikel)
        {
            var pruefer = new KundenPruefer();
            _Pruefe(pruefer.PruefeKunden(kundenGln, kundenNr), pruefer);
            // Note the order of the arguments: the number comes before the GLN, unlike in
            // HoleKatalogArtikel.
            new ManuelleArtikelSpeicherer().Speichere(_ServerParameter(pruefer), pruefer.KundenNr, pruefer.KundenGln, artikel);
        }

        public void SpeichereBild(ManuellerArtikelBild bild)
        {
            new BildSpeicherer().Speichere(bild);
        }

        /// <summary>
        /// The checker's Fehler text becomes both the detail and the reason of a
        /// FaultException&lt;string&gt;. This matches the string FaultContract, and the reason is
        /// what clients see as the faultstring.
        /// </summary>
        private static void _Pruefe(bool kundeGeprueft, IKundenPruefer pruefer)
        {
            if (!kundeGeprueft)
            {
                throw new FaultException<string>(pruefer.Fehler, pruefer.Fehler);
            }
        }

        /// <summary>
        /// Mandant is fixed at 1 for every customer call, and UserId carries the decrypted customer
        /// number.
        /// </summary>
        private static ServerParameter _ServerParameter(IKundenPruefer pruefer)
        {
            return new ServerParameter { Mandant = 1, UserId = pruefer.KundenNr };
        }
    }
}
