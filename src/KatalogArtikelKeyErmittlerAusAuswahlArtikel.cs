/*
 * Turns web search parameters into a single catalogue-article key. The parameters are validated,
 * converted into a KatalogArtikelListenSuchParameter, and used to query the selection-article
 * implementation with the given sorting. The first entry of the result then supplies the article
 * key and catalogue key. Intermediate results are kept in fields, so the steps must run in this
 * order, and each call overwrites the previous call's state. Every step writes a profiler log
 * entry.
 */
using System;
using System.Linq;
using ElvoNex;
using Implementationen.WebService;
using GlobaleDefinitionen;
using GlobaleDefinitionen.WebService;

namespace Implementationen.WebService
{
	public class KatalogArtikelKeyErmittlerAusAuswahlArtikel : IKatalogArtikelKeyErmittlerAusAuswahlArtikel
	{
		private readonly IAuswahlArtikelImplementation _AuswahlArtikelImplementation;
		private AuswahlArtikel[] _AuswahlArtikelListe;
		/// <summary>
		/// Filled by _ErstelleKatalogArtikelListenSuchParameterAus and read by the query in
		/// _HoleAuswahlArtikelListe.
		/// </summary>
		protected KatalogArtikelListenSuchParameter _KatalogArtikelListenSuchParameter;

		public KatalogArtikelKeyErmittlerAusAuswahlArtikel()
			: this(new AuswahlArtikelImplementation())
		{
		}

		public KatalogArtikelKeyErmittlerAusAuswahlArtikel(IAuswahlArtikelImplementation auswahlArtikelImplementation)
		{
			_AuswahlArtikelImplementation = auswahlArtikelImplementation;
		}

		public KatalogArtikelSchluessel HoleSchluesselFuer(WsArtikelListenSuchParameter suchparameter, string sortierung)
		{
			// A null suchparameter throws ArgumentNullException before any state is touched.
			_ParameterFehler(suchparameter);
			_ErstelleKatalogArtikelListenSuchParameterAus(suchparameter);

			// The helper returns true when the list is null or empty, so the negation means at
			// least one entry was found. An empty result yields null.
			if (!_HoleAuswahlArtikelListe(suchparameter, sortierung))
				return _ErmittelKatalogArtikelSchluessel();

			return null;
		}

		/// <summary>
		/// The key is taken from the first entry of the list returned for the given sortierung. Any
		/// further entries are ignored.
		/// </summary>
		private KatalogArtikelSchluessel _ErmittelKatalogArtikelSchluessel()
		{
            LogSchreiber.SchreibeLogEintrag(LogLevel.Error, "Ermittel KatalogArtikelSchluessel", "Dev","Profiler", null);

			if (_AuswahlArtikelListe != null)
            {
                LogSchreiber.SchreibeLogEintrag(LogLevel.Error, "KatalogArtikelSchluessel gefunden", "Dev", "Profiler", null);

				return new KatalogArtikelSchluessel
					{
						ArtikelKey = _AuswahlArtikelListe[0].ArtikelKey,
						KatalogKey = _AuswahlArtikelListe[0].KatalogKey
					};
            }

            LogSchreiber.SchreibeLogEintrag(LogLevel.Error, "KatalogArtikelSchluessel nicht gefunden", "Dev", "Profiler", null);
			
			return null;
		}

		private bool _HoleAuswahlArtikelListe(WsArtikelListenSuchParameter suchparameter, string sortierung)
		{
			// A null Eanliste is logged as empty text. Several EANs are joined with slashes, for
			// example "A/B".
			var meldung = string.Format("HoleAlleFuerNurMemTab: KundenIln: {0}, KundenNr: {1}, LiefHerstGln: {2}, Katalog: {3}, CountryId: {4}, NosFäehig: {5}, EanListe: {6}",
				suchparameter.KundenIln, suchparameter.KundenNr, suchparameter.LiefHerstGln, suchparameter.Katalog, suchparameter.CountryId, suchparameter.NosFaehig, string.Join("/",suchparameter.Eanliste ?? Enumerable.Empty<string>()));

            LogSchreiber.SchreibeLogEintrag(LogLevel.Error, meldung, "Dev", "Profiler", null);

			// Uses the converted parameters from the field, not suchparameter itself.
			_AuswahlArtikelListe = _AuswahlArtikelImplementation.HoleAlleFuerNurMemTab(_KatalogArtikelListenSuchParameter, sortierung);

            LogSchreiber.SchreibeLogEintrag(LogLevel.Error, "AuswahlArtikelListe abgerufen", "Dev", "Profiler", null);

			return _AuswahlArtikelListe == null || !_AuswahlArtikelListe.Any();
		}

		private void _ParameterFehler(WsArtikelListenSuchParameter suchparameter)
		{
			if (suchparameter == null)
				throw new ArgumentNullException("suchparameter");
		}

		private void _ErstelleKatalogArtikelListenSuchParameterAus(WsArtikelListenSuchParameter suchparameter)
		{
			_KatalogArtikelListenSuchParameter = new KatalogArtikelListenSuchParameter();
			_KatalogArtikelListenSuchParameter.UbernehmeAus(suchparameter);
		}
	}
}
