/*
 * Builds one in-memory price catalog (Pricat) from a customer GLN and a list of manually entered
 * articles. Erstelle returns null when the list is null or empty. Otherwise it creates empty
 * position and detail lists, looks up the customer's country, builds the header and then asks the
 * positions creator for each article's positions and details, appending them to the catalog. The
 * country lookup has to run before the header and positions, because both read _Land. Parameters,
 * country and catalog are kept in fields that every call to Erstelle overwrites.
 */
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;
using GlobaleDefinitionen.WebService;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Implementationen.WebService.ExportManuelleArtikel
{
  public class GruppenKatalogErsteller : IGruppenKatalogErsteller
  {
    private readonly IKopfErsteller _KopfErsteller;
    private readonly IPositionsErsteller _PositionsErsteller;
    private readonly IWkndService _WkndService;

    private Pricat _Katalog;
    private ServerParameter _ServerParameter;
    private string _Land;

    public GruppenKatalogErsteller() : this(new KopfErsteller(), new PositionsErsteller(), new WkndImplementation())
    {
    }

    public GruppenKatalogErsteller(
      IKopfErsteller kopfErsteller,
      IPositionsErsteller positionsErsteller,
      IWkndService wkndService)
    {
      _KopfErsteller = kopfErsteller;
      _PositionsErsteller = positionsErsteller;
      _WkndService = wkndService;
    }

    public Pricat Erstelle(ServerParameter parameter, String kundeGln, IList<ManuellerArtikel> artikel)
    {
      _ServerParameter = parameter;
      // Reset here so that an invalid list yields null instead of the catalog from a previous call
      // on this instance.
      _Katalog = null;
      _Erstelle(kundeGln, artikel);
      return _Katalog;
    }

    private void _Erstelle(String kundeGln, IList<ManuellerArtikel> liste)
    {
      if (!_SindDieArtikelGueltig(liste)) return;
      _ErstelleKatalog();
      _FuelleKatalog(kundeGln, liste);
    }

    private Boolean _SindDieArtikelGueltig(IEnumerable<ManuellerArtikel> liste)
    {
      return (liste != null) && liste.Any();
    }

    private void _ErstelleKatalog()
    {
      _Katalog = new Pricat { Positionen = new List<Prip>(), Details = new List<Prim>() };
    }

    private void _FuelleKatalog(String kundeGln, IEnumerable<ManuellerArtikel> liste)
    {
      _HoleDasLand(kundeGln);
      _ErstelleKopf(kundeGln);
      _ErstellePositionen(liste);
    }

    private void _ErstelleKopf(String kundeGln)
    {
      _Katalog.Kopf = _KopfErsteller.Erstelle(kundeGln, _Land);
    }

    private void _HoleDasLand(string kundeGln)
    {
      // Takes the first customer record whose wknd_iln equals the GLN; any further matches are
      // ignored.
      Wknd wknd = _WkndService
        .HoleAlleFuerFilter(_ServerParameter,
                            Filterkriterium
                              .FilterkriterienFuer<Wknd>(Filtertyp.DB2, Operator.Gleich, x => x.wknd_iln,
                                                                     kundeGln))
        .FirstOrDefault();

      // Without a matching customer record the country is an empty string, which then goes into
      // the header's selling country and into every position's origin country.
      _Land = wknd == null ? string.Empty :
              wknd.wknd_land;
    }

    private void _ErstellePositionen(IEnumerable<ManuellerArtikel> liste)
    {
      foreach (ManuellerArtikel artikel in liste)
      {
        _ErstellePositionenFuer(artikel);
      }
    }

    private void _ErstellePositionenFuer(ManuellerArtikel artikel)
    {
      _PositionsErsteller.ErstellePositionen(artikel, _Land);
      // The creator exposes its results through properties that its next call replaces, so they
      // are copied into the catalog straight away; each article contributes its positions plus
      // exactly one detail record.
      _FuegePositionenInKatalogHinzu(_PositionsErsteller.Positionen);
      _FuegeDetailsInKatalogHinzu(_PositionsErsteller.Details);
    }

    private void _FuegeDetailsInKatalogHinzu(Prim details)
    {
      _Katalog.Details.Add(details);
    }

    private void _FuegePositionenInKatalogHinzu(IEnumerable<Prip> positionen)
    {
      _Katalog.Positionen.AddRange(positionen);
    }
  }
}
