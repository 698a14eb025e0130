/*
 * Checks whether a caller is a permitted customer. The customer GLN and number are decrypted, the
 * customer is looked up, its permission flag is checked, and its flags are copied into public
 * properties. All properties are reset at the start of each check, so they describe only the most
 * recent call; on failure Fehler holds the reason. The three-argument overload also requires a
 * supplier GLN and sets the supplier-supplement flag from the customer-supplier assignments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Implementationen.Verschluesselung;
using GlobaleDefinitionen;

namespace Implementationen.WebService 
{
    public class KundenPruefer : IKundenPruefer
    {
        private readonly ICryptoProvider _CryptoProvider;
        private readonly ISucheKundeService _SucheKundeImplementation;

        /// <summary>
        /// Built from the decrypted customer number in _PruefeBerechtigung, then reused by the
        /// supplier check that follows it.
        /// </summary>
        private ServerParameter _ServerParameter;

        public string Fehler { get; set; }
        public string KundenNr { get; set; }
        public string KundenGln { get; set; }
        public string KundenMitg { get; set; }
        public bool HatEccVertrag { get; set; }
        public bool IstSabu { get; set; }
        public bool NutztBte { get; set; }
        public bool KundenLieferantenErgaenzungNutzen { get; set; }

        public KundenPruefer()
            : this(new ElvoNexCryptoProvider(), new SucheKundeImplementation())
        {
        }

        public KundenPruefer(ICryptoProvider cryptoProvider, ISucheKundeService sucheKundeImplementation)
        {
            _CryptoProvider = cryptoProvider;
            _SucheKundeImplementation = sucheKundeImplementation;
        }

        /// <summary>
        /// Decryption must succeed before the lookup runs, because the server parameter and the
        /// search both use the decrypted values.
        /// </summary>
        public bool PruefeKunden(string kundenGln, string kundenNr)
        {
            return _HatInitialisierePropertiesUndEntschluesselungGeklappt(kundenGln, kundenNr)
                    && _PruefeBerechtigung();
        }

        /// <summary>
        /// Short-circuits in this order: a failed customer check, or a null or empty
        /// lieferantenGln, returns false without querying the assignments.
        /// </summary>
        public bool PruefeKunden(string kundenGln, string kundenNr, string lieferantenGln)
        {
            return PruefeKunden(kundenGln, kundenNr)
                    && !string.IsNullOrEmpty(lieferantenGln)
                    && _PruefeLieferantenBerechtigung(lieferantenGln);
        }

        private bool _PruefeLieferantenBerechtigung(string lieferantenGln)
        {
            try
            {
                var liste = _SucheKundeImplementation.HoleAlleZuordnungen(_ServerParameter, KundenGln);

                // A customer with no assignment rows is still allowed; only the supplement flag
                // stays false. It is set only when the supplier is among the assignments.
                if (_KundeNichtInTabelle(liste))
                    return true;

                // The supplier GLN is compared exactly as passed, without decryption, against the
                // customer's assignment rows.
                KundenLieferantenErgaenzungNutzen = liste.Any(x => x.wkli_lief_gln == lieferantenGln);

                return true;
            }
            catch(Exception e)
            {
                // Only here does an assignment query failure deny the supplier check.
                Fehler = string.Format("Fehler beim Holen der Kunden-Lieferanten-Zuordnungen für: KundenGln: {0}, LieferantenGln {1}, {2}", KundenGln, lieferantenGln, e.Message);

                return false;
            }
        }


        private bool _KundeNichtInTabelle(IEnumerable<Wkli> liste)
        {
            return liste == null || !liste.Any();
        }

        /// <summary>
        /// Resetting before decryption means a failed call leaves empty values rather than data
        /// from a previous customer.
        /// </summary>
        protected bool _HatInitialisierePropertiesUndEntschluesselungGeklappt(string kundenGln, string kundenNr)
        {
            _InitialisiereProperties();

            try
            {
                // If the GLN cannot be decrypted, KundenNr keeps its reset empty value.
                KundenGln = _Entschluessel(kundenGln);
                KundenNr = _Entschluessel(kundenNr);

                return true;
            }
            catch (Exception e)
            {
                // The message contains the encrypted inputs as received, not decrypted values.
                Fehler = string.Format("Fehler beim Dekodieren der Kundendaten: KundenGln: {0}, KundenNr: {1}, {2}", kundenGln, kundenNr, e.Message);

                return false;
            }
        }

        private void _InitialisiereProperties()
        {
            Fehler = string.Empty;
            KundenNr = string.Empty;
            KundenGln = string.Empty;
            KundenMitg = string.Empty;
            HatEccVertrag = false;
            IstSabu = false;
            NutztBte = false;
            KundenLieferantenErgaenzungNutzen = false;

        }

        private string _Entschluessel(string eingabe)
        {
            return _CryptoProvider.Decrypt(eingabe);
        }

        /// <summary>
        /// On success, the ECC, membership, Sabu and BTE values are copied from the customer row.
        /// On every failure path they keep their reset values.
        /// </summary>
        private bool _PruefeBerechtigung()
        {
            _ErstelleServerParameter();
            var kunde = _ErmittleKunde();

            // A lookup that failed returns null and keeps the message set in its catch.
            if (kunde == null)
            {
                if (string.IsNullOrEmpty(Fehler))
                    Fehler = string.Format("Kunde Gln: {0} Nr: {1} nicht gefunden.", KundenGln, KundenNr);
                return false;
            }

            // A customer that is found but has wknd_darf false is rejected with its own message.
            if (!kunde.wknd_darf)
            {
                Fehler = string.Format("Kunde Gln: {0} Nr: {1} hat keine Berechtigung.", KundenGln, KundenNr);
                return false;
            }

            HatEccVertrag = kunde.wknd_ecc;
            KundenMitg = kunde.wknd_mitg;
            IstSabu = kunde.wknd_IstSabu;
            NutztBte = kunde.wknd_Bte;

            return true;
        }

        private Wknd _ErmittleKunde()
        {
            try
            {
                // Only the first matching customer row is used.
                return _SucheKundeImplementation.HoleAlleFuer(_ServerParameter, KundenGln, KundenNr).FirstOrDefault();
            }
            catch (Exception e)
            {
                Fehler = string.Format("Fehler beim Holen des Kunden für: KundenGln: {0}, LiefKundenNr {1}, {2}", KundenGln, KundenNr, e.Message);

                return null;
            }
        }

        private void _ErstelleServerParameter()
        {
            // The Mandant is fixed at 1, and the user id is the decrypted customer number.
            _ServerParameter = new ServerParameter
            {
                Mandant = 1,
                UserId = KundenNr
            };
        }
    }
}
