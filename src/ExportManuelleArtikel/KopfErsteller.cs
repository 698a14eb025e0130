/*
 * Builds the catalog header (Prik) for a customer's manual articles, using the customer GLN as
 * both creator and customer, and the country supplied by the caller as the selling country.
 */
using GlobaleDefinitionen;
using System;

namespace Implementationen.WebService.ExportManuelleArtikel
{
  public class KopfErsteller : IKopfErsteller
  {
    private Prik _Prik;
    private DateTime _Heute;

    public Prik Erstelle(string kundeGln, string land)
    {
      // Cut to midnight so that the availability and validity windows start at the beginning of
      // today; it has to be set before the header is built.
      _Heute = DatumsBereitsteller.Jetzt().Date;
      _ErstelleKopf(kundeGln, land);
      return _Prik;
    }

    private void _ErstelleKopf(string kundeGln, string land)
    {
      // Availability and validity run from today to six months later. AddMonths clamps to the last
      // day of the target month, so a start on the 31st of August ends on the last day of
      // February. Each timestamp field calls Jetzt separately.
      _Prik = new Prik
      {
        Status = ElementStatus.Alt,
        prik_format = "IPOS",
        prik_dateiname = string.Empty,
        prik_ersteller = kundeGln,
        prik_empfaenger = string.Empty,
        prik_erstelldatum = DatumsBereitsteller.Jetzt(),
        prik_nachrichtentyp = "IPOS",
        prik_nachrichtenid = string.Empty,
        prik_nachrichtencode = string.Empty,
        prik_version = string.Empty,
        prik_anlagedatum = DatumsBereitsteller.Jetzt(),
        prik_editor = 0,
        prik_editdat = DatumsBereitsteller.Jetzt(),
        prik_status = 0x00,
        prik_status_verarbeitung = 0x00,
        prik_gln_kunde = kundeGln,
        prik_verfuegbar_von = _Heute,
        prik_verfuegbar_bis = _Heute.AddMonths(6),
        prik_gueltig_von = _Heute,
        prik_gueltig_bis = _Heute.AddMonths(6),
        prik_manuelle_artikel = true,
        prik_verkaufsland = land,
      };
    }
  }
}
