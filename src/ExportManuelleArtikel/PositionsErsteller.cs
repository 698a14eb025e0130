/*
 * Turns one manual article into catalog positions, one per size, plus one detail record.
 * ErstellePositionen loads the article's properties into the property resolver and reads the
 * values shared by all sizes into a template Prip. It then copies these into one position per size
 * and derives the detail record from the first position. Results are exposed through the
 * Positionen and Details properties, which each call replaces, so callers have to read them before
 * handling the next article.
 */
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;
using GlobaleDefinitionen.WebService;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Implementationen.WebService.ExportManuelleArtikel
{
  public class PositionsErsteller : IPositionsErsteller
  {
    private DateTime _Gestern;
    private readonly IEigenschaftsErmittler _EigenschaftsErmittler;
    /// <summary>
    /// Starts at 1 and keeps counting across articles and calls on the same instance. An article
    /// with three sizes gets keys 1 to 3, and the next article with two sizes gets 4 and 5.
    /// </summary>
    private int _LfdNr;
    private String _Land;
    public List<Prip> Positionen { get; set; }
    public Prim Details { get; set; }

    public PositionsErsteller():this(new EigenschaftsErmittler())
    {
    }

    public PositionsErsteller(IEigenschaftsErmittler eigenschaftsErmittler)
    {
      _EigenschaftsErmittler = eigenschaftsErmittler;
      _LfdNr = 1;
    }

    public void ErstellePositionen(ManuellerArtikel artikel, String land)
    {
      _Land = land;
      // Yesterday's date, used for every position's deliverable and orderable from/to dates.
      _Gestern = DatumsBereitsteller.Jetzt().Date.AddDays(-1);
      // Has to come before any Ermittle call, since the template, the season code and the details
      // all read from this list.
      _EigenschaftsErmittler.SetzeEigenschaftsListe(artikel.Eigenschaften);
      Prip pripEigenschaften = _ErzeugePripEigenschaften();
      Positionen = _ErstellePositionen(artikel, pripEigenschaften);
      // Reads Positionen, so it has to follow the assignment above.
      Details = _ErzeugeDetails();
    }

    private List<Prip> _ErstellePositionen(ManuellerArtikel artikel, Prip pripEigenschaften)
    {
      var positionen = new List<Prip>();

      // An article without sizes yields no positions, and then the season code is never checked.
      foreach (ManuellerArtikelGroesse groesse in artikel.Groessen)
      {
        // Fields that do not depend on the size come from the template. prip_fedas_gg is filled
        // from the gender value (prip_lief_gg), prip_eas_farbe is the colour passed through
        // KuerzeAuf(1), and the size's currency is used for both the sale and the purchase price.
        var pos = new Prip
        {
          Status = ElementStatus.Alt,
          prip_key_prip = _LfdNr++,
          prip_vk_soll = groesse.VkSoll,
          prip_vk_waer = groesse.Waehrung,
          prip_ek_brutto = groesse.EkBrutto,
          prip_ek_waer = groesse.Waehrung,
          prip_ean = groesse.Ean,
          prip_fedas_groesse = groesse.Groesse,
          prip_lief_groesse = groesse.Groesse,
          prip_beschreibung = "-",
          prip_bestelleinheit = true,
          prip_nachlieferung = false,
          prip_nos_aktiv = false,
          prip_bildname = artikel.BildnameWebService,
          prip_fakturiereinheit = false,
          prip_mindestbestellmenge = 1,
          prip_vpe1 = 0,
          prip_vpe2 = 0,
          prip_vpe3 = 0,
          prip_vpe4 = 0,
          prip_vpe5 = 0,
          prip_anlagedatum = pripEigenschaften.prip_anlagedatum,
          prip_aktion = pripEigenschaften.prip_aktion,
          prip_artikelname = pripEigenschaften.prip_artikelname,
          prip_fedas_gg = pripEigenschaften.prip_lief_gg,
          prip_gln_hersteller = pripEigenschaften.prip_gln_hersteller,
          prip_herst_artnr = pripEigenschaften.prip_herst_artnr,
          prip_lief_artnr = pripEigenschaften.prip_lief_artnr,
          prip_lief_farbe = pripEigenschaften.prip_lief_farbe,
          prip_lief_farbe_bez = pripEigenschaften.prip_lief_farbe_bez,
          prip_eas_farbe = pripEigenschaften.prip_lief_farbe.KuerzeAuf(1),
          prip_lief_gg = pripEigenschaften.prip_lief_gg,
          prip_material_id = pripEigenschaften.prip_material_id,
          prip_lief_material = pripEigenschaften.prip_lief_material,
          prip_lief_weite = pripEigenschaften.prip_lief_weite,
          prip_marke = pripEigenschaften.prip_marke,
          prip_mwst_proz = pripEigenschaften.prip_mwst_proz,
          prip_saison_jahr = pripEigenschaften.prip_saison_jahr,
          prip_wgru_eas = pripEigenschaften.prip_wgru_eas,
          prip_wgru_fedas = pripEigenschaften.prip_wgru_fedas,
          prip_lieferbar_von = _Gestern,
          prip_lieferbar_bis = _Gestern,
          prip_bestellbar_von = _Gestern,
          prip_bestellbar_bis = _Gestern,
          prip_ursprungsland = _Land,
        };

        // Looks up the season code again for every size; an unknown code throws, and the exception
        // propagates out of catalog creation.
        _FuelleJzKz(pos);
        positionen.Add(pos);
      }
      
      return positionen;
    }

    private void _FuelleJzKz(Prip prip)
    {
      String jzKz = _EigenschaftsErmittler.Ermittle(Artikeleigenschaft.JzKz);
      // "1" becomes FS, "2" becomes HW and "3" becomes GJ; any other value, including null, ends
      // in the exception below.
      switch (jzKz)
      {
        case "1":
          prip.prip_saison_parameter = "FS";
          break;

        case "2":
          prip.prip_saison_parameter = "HW";
          break;

        case "3":
          prip.prip_saison_parameter = "GJ";
          break;

        default:
          throw new Exception("Unbekanntes JzKz");
      }
    }

    private Prip _ErzeugePripEigenschaften()
    {
      // Built once per article and used only as a source of values. prip_aktion is fixed to "9",
      // and both group codes pass through KuerzeAuf(6). Convert.ToInt16 turns a null season into 0
      // and throws on non-numeric text or on values outside the Int16 range. The VAT text is
      // parsed with the current culture and divided by 100, so "19" becomes 0.19.
      return new Prip
      {
        prip_aktion = "9",
        prip_anlagedatum = DatumsBereitsteller.Jetzt(),
        prip_wgru_fedas = _EigenschaftsErmittler.Ermittle(Artikeleigenschaft.Artikelgruppe).KuerzeAuf(6),
        prip_marke = _EigenschaftsErmittler.Ermittle(Artikeleigenschaft.Hersteller),
        prip_wgru_eas = _EigenschaftsErmittler.Ermittle(Artikeleigenschaft.Warengruppe).KuerzeAuf(6),
        prip_artikelname = _EigenschaftsErmittler.Ermittle(Artikeleigenschaft.ArtikelBezeichnung),
        prip_lief_artnr = _EigenschaftsErmittler.Ermittle(Artikeleigenschaft.Modellname),
        prip_lief_weite = _EigenschaftsErmittler.Ermittle(Artikeleigenschaft.Weite),
        prip_lief_farbe = _EigenschaftsErmittler.Ermittle(Artikeleigenschaft.Farbe),
        prip_lief_farbe_bez = _EigenschaftsErmittler.Ermittle(Artikeleigenschaft.FarbeBezeichung),
        prip_material_id = _EigenschaftsErmittler.Ermittle(Artikeleigenschaft.Material),
        prip_lief_material = _EigenschaftsErmittler.Ermittle(Artikeleigenschaft.MaterialBezeichnung),
        prip_herst_artnr = _EigenschaftsErmittler.Ermittle(Artikeleigenschaft.Artikelcode),
        prip_saison_jahr = Convert.ToInt16(_EigenschaftsErmittler.Ermittle(Artikeleigenschaft.Saison)),
        prip_gln_hersteller = _EigenschaftsErmittler.Ermittle(Artikeleigenschaft.GLNHersteller),
        prip_lief_gg = _EigenschaftsErmittler.Ermittle(Artikeleigenschaft.Geschlecht),
        prip_mwst_proz = Convert.ToDecimal(_EigenschaftsErmittler.Ermittle(Artikeleigenschaft.UmsatzsteuerProzent)) / 100,
      };
    }

    private Prim _ErzeugeDetails()
    {
      // An article without sizes still gets a detail record, but an empty one with default values
      // and no link to a position; the caller adds it to the catalog anyway.
      if (!Positionen.Any()) return new Prim();
      
      // The detail record is linked to the key of the article's first size.
      return new Prim
      {
        Status = ElementStatus.Alt,
        prim_key_prip = Positionen.First().prip_key_prip,
        prim_absatz = _EigenschaftsErmittler.Ermittle(Artikeleigenschaft.Absatz),
        prim_branche = _EigenschaftsErmittler.Ermittle(Artikeleigenschaft.Branche),
        prim_erlebnis = _EigenschaftsErmittler.Ermittle(Artikeleigenschaft.Erlebnis),
        prim_form = _EigenschaftsErmittler.Ermittle(Artikeleigenschaft.ArtikelSchnitt),
        prim_futter = _EigenschaftsErmittler.Ermittle(Artikeleigenschaft.Futter),
        prim_lagerplatz = _EigenschaftsErmittler.Ermittle(Artikeleigenschaft.Lagerplatzbezeichnung),
        prim_memo = _EigenschaftsErmittler.Ermittle(Artikeleigenschaft.Beschreibung),
        prim_sohle = _EigenschaftsErmittler.Ermittle(Artikeleigenschaft.Absatzhoehe),
      };
    }
  }
}
