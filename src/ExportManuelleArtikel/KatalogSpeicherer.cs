/*
 * Stamps a finished catalog for one goods group and hands it to the pricat service for storage.
 * Speichere remembers the group, derives the catalog number and supplier GLN from it, marks the
 * header, positions and details as Alt, and returns the service's error object. The catalog passed
 * in is changed in place, so saving the same catalog for several groups overwrites these header
 * fields each time.
 */
using ElvoNex.Implementationen.Edifact;
using ElvoNex.Implementationen.WebService;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;
using System;
using System.Globalization;

namespace Implementationen.WebService.ExportManuelleArtikel
{
  public class KatalogSpeicherer : IKatalogSpeicherer
  {
    private const String _FruehlingSommer = "FS";
    private const String _HerbstWinter = "HW";

    private readonly IPricatService _PricatImplementation;

    private Wgrp _Gruppe;

    public KatalogSpeicherer() : this(new PricatImplementation())
    {
    }

    public KatalogSpeicherer(IPricatService pricatImplementation)
    {
      _PricatImplementation = pricatImplementation;
    }

    public FehlerObjekt Speichere(ServerParameter parameter, Wgrp gruppe, Pricat katalog)
    {
      _UebernehmeParameter(gruppe);
      _TrageKatalogNummerEin(katalog);
      _TrageLieferantenEin(katalog);
      _SetzeStatusFuer(katalog);
      return _PricatImplementation.Speichere(parameter, katalog);
    }

    private void _UebernehmeParameter(Wgrp gruppe)
    {
      _Gruppe = gruppe;
    }

    private void _TrageKatalogNummerEin(Pricat katalog)
    {
      katalog.Kopf.prik_katalognr = _ErmittleKatalogNummer();
    }

    private void _TrageLieferantenEin(Pricat katalog)
    {
      katalog.Kopf.prik_gln_lieferant = _Gruppe.wgrp_gln;
    }

    private void _SetzeStatusFuer(Pricat katalog)
    {
      katalog.Kopf.Status = ElementStatus.Alt;
      katalog.Positionen.Each(pos => pos.Status = ElementStatus.Alt);
      katalog.Details.Each(pos => pos.Status = ElementStatus.Alt);
    }

    private String _ErmittleKatalogNummer()
    {
      return _Gruppe.wgrp_bez.Trim() + "_" + _ErstelleSaison();
    }

    private static String _ErstelleSaison()
    {
      DateTime jetzt = DatumsBereitsteller.Jetzt();
      int monat = jetzt.Month;
      int jahr = jetzt.Year;

      // Months 1 and 8 to 12 count as HW and months 2 to 7 as FS, both followed by the current
      // year. A group named " Schuhe " in month 9 gets the number "Schuhe_HW" followed by the
      // four-digit year. January also uses the current calendar year, not the previous one.
      return monat <= 1 || monat >= 8 ? _HerbstWinter + jahr.ToString(CultureInfo.InvariantCulture) :
                                        _FruehlingSommer + jahr.ToString(CultureInfo.InvariantCulture);
    }
  }
}
