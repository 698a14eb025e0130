/*
 * Answers an image request for a list of EANs: it builds database filter criteria, asks the
 * article service for matching records, and turns each record into a WebServiceBild through the
 * image creator. Customers without an ECC contract get an extra criterion, so only records with
 * zast_ecc false are returned. Records whose large image cannot be loaded are dropped from the
 * result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElvoNex.Implementationen.WebService;
using GlobaleDefinitionen;

namespace Implementationen.WebService
{
    public class ArtikelBildListenImplemantation : IArtikelBildListenImplemantation
    {
        private readonly IArtikelBildErsteller _ArtikelBildErsteller;
        private readonly GlobaleDefinitionen.IZastService _ZastService;        

        public ArtikelBildListenImplemantation() : this(new ArtikelBildErsteller(new BildPfadErsteller()), new ZastImplementation()) { }
        public ArtikelBildListenImplemantation(IArtikelBildErsteller artikelBildErsteller, GlobaleDefinitionen.IZastService zastService)
        {
            this._ArtikelBildErsteller = artikelBildErsteller;
            this._ZastService = zastService;
        }

        public IList<WebServiceBild> HoleBilder(bool kundeHatEccVertrag, IList<string> eanliste)
        {
            _PruefParameter(eanliste);

            // An empty list returns at once, so no query with an empty IN value is sent.
            if (eanliste.Any() == false)
                return new List<WebServiceBild>();

            var filter = _ErstelleFilterFuer(kundeHatEccVertrag, eanliste);
            var zastliste = _ZastService.HoleWebServiceBildNamen(filter);

            return _ErstelleBilderliste(zastliste);
        }

		private List<Filterkriterium> _ErstelleFilterFuer(bool kundeHatEccVertrag, IEnumerable<string> eanliste)
		{
			var ret = new List<Filterkriterium> {_ErstelleEanFilter(eanliste)};
			if (kundeHatEccVertrag == false)
				ret.Add(Filterkriterium.FilterkriteriumFuer(Filtertyp.Feld, Operator.Gleich, "s.zast_ecc", false));
			return ret;
		}

	    private Filterkriterium _ErstelleEanFilter(IEnumerable<string> eanliste)
	    {
			// Builds one SelectIn criterion whose value is the quoted, comma-separated EAN list;
			// each EAN is trimmed and its single quotes are doubled. Example: ' 123 ' and 4'5 give
			// '123', '4''5'.
			var filter = new Filterkriterium {Tabellenfeld = "e.zast_ean", Operator = Operator.SelectIn, Filtertyp = Filtertyp.Feld};
		    var wert = string.Empty;
			foreach (var ean in eanliste)
			{
				if (wert.Length > 0)
					wert += ", ";
				wert += "'" + ean.Trim().Replace("'", "''") + "'";
			}
			filter.Wert = wert;
			return filter;
	    }

	    private static void _PruefParameter(IList<string> eanliste)
        {
            if (eanliste == null)
                throw new ArgumentNullException("eanliste");
        }

        private IList<WebServiceBild> _ErstelleBilderliste(IEnumerable<GlobaleDefinitionen.Zast> zastliste)
        {
            var bildliste = new List<WebServiceBild>();
            foreach (var artikel in zastliste)
			{
				var artikelbild = _ArtikelBildErsteller.FulleAus(artikel);
                // Only the large image decides here; an entry can be kept with a null BildKlein.
                if (artikelbild.Bild != null)
                    bildliste.Add(artikelbild);
            }

            return bildliste;
        }
    }
}
