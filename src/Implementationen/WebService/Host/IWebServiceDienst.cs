/*
 * WebServiceDienst implements this contract, and the host serves it over basic HTTP. The contract
 * names no namespace, so WCF places the actions under tempuri.org, which is where the host test
 * posts them. Each customer operation declares a string fault, and that fault's text is the reason
 * the customer check gave. The other operations take no customer arguments and declare no fault.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using GlobaleDefinitionen;
using GlobaleDefinitionen.WebService;

namespace Implementationen.WebService.Host
{
    /// <summary>
    /// The SOAP operations of the back end, one per job. Operations that start with the encrypted
    /// customer GLN and number answer a fault with the check's reason when it fails.
    /// </summary>
    [ServiceContract]
    public interface IWebServiceDienst
    {
        [OperationContract]
        [FaultContract(typeof(string))]
        AuswahlArtikel[] HoleAuswahlArtikel(string kundenGln, string kundenNr, KatalogArtikelListenSuchParameter suchparameter, string sortierung);

        /// <summary>
        /// The date comes in as a string and reaches the job class unchanged.
        /// </summary>
        [OperationContract]
        KatalogArtikelSchluessel[] HoleGeaenderteKatalogArtikel(string abdatum);

        /// <summary>
        /// The supplier GLN also goes into the customer check, and the tests expect an empty one to
        /// be refused.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(string))]
        KatalogArtikel[] HoleKatalogArtikel(string kundenGln, string kundenNr, string lieferantenGln, string land, KatalogArtikelSchluessel[] schluesselliste);

        [OperationContract]
        [FaultContract(typeof(string))]
        KatalogArtikel HoleKatalogArtikelFuerSuche(string kundenGln, string kundenNr, WsArtikelListenSuchParameter suchparameter, string sortierung);

        [OperationContract]
        [FaultContract(typeof(string))]
        KatalogArtikel ErmittelKatalogArtikel(string kundenGln, string kundenNr, AuswahlArtikel[] auswahlArtikelListe, WsArtikelListenSuchParameter suchparameter);

        [OperationContract]
        [FaultContract(typeof(string))]
        WebServiceBild[] HoleBilder(string kundenGln, string kundenNr, string[] eanliste);

        [OperationContract]
        List<QualibetBenutzerStatus> LegeBenutzerFuerQualibetAn(QualibetBenutzerAnlageParameter benutzerParameter);

        [OperationContract]
        LieferantenSuche[] SucheLieferanten(LieferantenSuchParameter suchparameter);

        [OperationContract]
        WsLieferant[] HoleLieferanten(int[] wliekeys);

        /// <summary>
        /// The job class receives the time of the caller's last run, and that time defines "new"
        /// for the job.
        /// </summary>
        [OperationContract]
        SchaufensterArtikelImport HoleSchaufensterArtikel(DateTime letzteAusfuehrung);

        [OperationContract]
        StkzEan[] HoleNeueSortimentskennzeichen(DateTime letzteAusfuehrung);

        /// <summary>
        /// Saving is refused with a fault unless the customer check passes.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(string))]
        void SpeichereManuelleArtikel(string kundenGln, string kundenNr, ManuellerArtikel[] artikel);

        [OperationContract]
        void SpeichereBild(ManuellerArtikelBild bild);
    }
}
