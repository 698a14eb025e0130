/*
 * Stores a manual article's image bytes twice: once in a manufacturer directory under the
 * configured base path, and once in that directory's "klein" subdirectory. The subdirectory is
 * created when it is missing. The parameterless constructor wires concrete helpers, and the other
 * constructor lets callers inject them. Speichere catches every exception from path building,
 * directory creation or writing and only logs it, so callers never see a failure.
 */
using System;
using System.Configuration;
using System.IO;
using ElvoNex;
using GlobaleDefinitionen.WebService;

namespace Implementationen.WebService.ExportManuelleArtikel
{
    public class BildSpeicherer : IBildSpeicherer
    {
        /// <summary>
        /// This is appended by string concatenation rather than Path.Combine, so the subdirectory
        /// path always ends with a separator.
        /// </summary>
        private const string _Klein = "/klein/";
        private readonly IBildPfadErsteller _PfadErsteller;
        private readonly IDateiErzeuger _DateiErzeuger;
        private readonly IVerzeichnisBasisOperationen _VerzeichnisBasisOperationen;

        public BildSpeicherer() : this(new BildPfadErsteller(), new DateiErzeuger(), new VerzeichnisBasisOperationen())
        {
        }
        public BildSpeicherer(IBildPfadErsteller pfadErsteller, IDateiErzeuger dateiErzeuger, IVerzeichnisBasisOperationen verzeichnisBasisOperationen)
        {
            _PfadErsteller = pfadErsteller;
            _DateiErzeuger = dateiErzeuger;
            _VerzeichnisBasisOperationen = verzeichnisBasisOperationen;
        }

        public void Speichere(ManuellerArtikelBild bild) 
        {
            try
            {
                _ErstellePfadUndSpeichereBild(bild);
            }
            catch (Exception e)
            {
                LogSchreiber.SchreibeException(e, "BildSpeicherer", "IPOS");
            }
        }

        private void _ErstellePfadUndSpeichereBild(ManuellerArtikelBild bild)
        {
            // The base path is read from the app settings on every call and overwrites the path
            // builder's Basispfad. If the setting is missing, ErstelleBildpfad throws, and
            // Speichere only logs the exception.
            _PfadErsteller.Basispfad = ConfigurationManager.AppSettings["BildpfadBasis"];
            var bildpfadHersteller = _PfadErsteller.ErstelleBildpfad(bild.Hersteller);
            var pfadMitKlein = bildpfadHersteller + _Klein;
            if (!_VerzeichnisBasisOperationen.ExistiertDasVerzeichnis(pfadMitKlein))
            {
                _VerzeichnisBasisOperationen.ErstelleVerzeichnis(pfadMitKlein);
            }
            // The same Bildname and the same bytes go into both directories. No scaled-down copy
            // is produced here.
            var pfadOriginal = Path.Combine(bildpfadHersteller, bild.Bildname);
            var pfadKlein = Path.Combine(pfadMitKlein, bild.Bildname);
            // A Bildname containing ".." or a rooted path resolves outside its directory and is
            // rejected here, before either file is written.
            if (!_LiegtInnerhalb(bildpfadHersteller, pfadOriginal) || !_LiegtInnerhalb(pfadMitKlein, pfadKlein))
            {
                throw new ArgumentException("Bildname ergibt einen Pfad außerhalb des Bildverzeichnisses");
            }
            _DateiErzeuger.SchreibeDatenInDatei(pfadOriginal, bild.Bild);
            _DateiErzeuger.SchreibeDatenInDatei(pfadKlein, bild.Bild);
        }

        /// <summary>
        /// This uses the same normalisation as in BildPfadErsteller: the base is given a single
        /// trailing separator and the match is a case-insensitive prefix test.
        /// </summary>
        private static bool _LiegtInnerhalb(string basis, string pfad)
        {
            var basisVoll = Path.GetFullPath(basis).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            var pfadVoll = Path.GetFullPath(pfad);
            return pfadVoll.StartsWith(basisVoll, StringComparison.OrdinalIgnoreCase);
        }
    }
}
