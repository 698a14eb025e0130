/*
 * Fetches the showcase article import for a server and a point in time. HoleAlleFuer first stores
 * the server parameters and the last-run timestamp in instance fields, then builds a
 * SchaufensterArtikelImport whose article list comes from the ISfiaMapper query for everything
 * since that timestamp. Each call overwrites the values the previous call left in those fields.
 */
using System;
using System.Collections.Generic;
using ElvoNex.Datenzugriff;

namespace ElvoNex.Implementationen.WebService
{
    public class SchaufensterArtikelImplementation : ISchaufensterArtikelImplementation
    {

        #region Feldnamen
        private readonly ElvoNex.Datenzugriff.ISfiaMapper _SfiaMapper;
        private GlobaleDefinitionen.ServerParameter _ServerParameter;
        private DateTime _LetzeAusfuehrung;

        #endregion

        #region Konstruktoren
        /// <summary>
        /// The default constructor wires in a new SfiaMapper; the second constructor lets a
        /// different ISfiaMapper be supplied.
        /// </summary>
        public SchaufensterArtikelImplementation() : this(new SfiaMapper())
        {

        }

        public SchaufensterArtikelImplementation(ISfiaMapper sfiaMapper)
        {
            _SfiaMapper = sfiaMapper;
        }

        #endregion

        #region Schnittstellenmethoden
        public GlobaleDefinitionen.SchaufensterArtikelImport HoleAlleFuer(GlobaleDefinitionen.ServerParameter serverParameter, DateTime letzeAusfuehrung)
        {
            // This must run first, because _ErstelleSchaufensterArtikel reads the server
            // parameters and the timestamp from the fields and not from arguments.
            _UebernehmeParameter(serverParameter, letzeAusfuehrung);
            return _ErstelleSchaufensterArtikel();
        }

        

        #endregion
        #region private
        private GlobaleDefinitionen.SchaufensterArtikelImport _ErstelleSchaufensterArtikel()
        {
            var result = _ErstelleEinenNeuenSchaufensterArtikel();
            // The mapper result replaces the empty list created above and is passed through
            // unchanged, so a null result would reach the caller as null.
            result.ArtikelListe = _SfiaMapper.HoleSchaufensterArtikelImportSeit(_ServerParameter, _LetzeAusfuehrung);
            return result;
        }

        private GlobaleDefinitionen.SchaufensterArtikelImport _ErstelleEinenNeuenSchaufensterArtikel()
        {
            return new GlobaleDefinitionen.SchaufensterArtikelImport
                {
                    ArtikelListe = new List<GlobaleDefinitionen.Sfia>()
                };
        }

        private void _UebernehmeParameter(GlobaleDefinitionen.ServerParameter serverParameter, DateTime datum)
        {
            _ServerParameter = serverParameter;
            _LetzeAusfuehrung = datum;
        }

        #endregion
    }
}
