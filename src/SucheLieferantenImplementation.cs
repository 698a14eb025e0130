/*
 * Searches suppliers: HoleFuer reads a result limit from the app settings, turns the supplier GLN
 * and name of the search parameters into a list of Filterkriterium, hands both to an IWlieService
 * and maps every returned Wlie to a LieferantenSuche. With neither GLN nor name set, the filter is
 * one criterion requiring wlie_key_wlie above zero; otherwise one Oder group holds Like criteria
 * for the GLN and for both name columns, each value wrapped in percent signs. A null or empty
 * service result yields an empty list.
 */
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.Linq;
using GlobaleDefinitionen;
using GlobaleDefinitionen.WebService;

namespace Implementationen.WebService
{
  public class SucheLieferantenImplementation : ISucheLieferantenService
  {
    private readonly IWlieService _WlieImplementation;

    /// <summary>
    /// The parameterless constructor wires in a new WlieImplementation; the other constructor
    /// accepts any IWlieService.
    /// </summary>
    public SucheLieferantenImplementation():this(new WlieImplementation())
    {
    }

    public SucheLieferantenImplementation(IWlieService wlieImplementation)
    {
      _WlieImplementation=wlieImplementation;
    }
    
    public IList<LieferantenSuche> HoleFuer(LieferantenSuchParameter suchparameter)
    {
        var maxErgebnismenge=_HoleMaxErgebnismengeLieferantenAusDerConfig();
        var filter = _ErstelleFilter(suchparameter);
      var wlielist=_WlieImplementation.HoleLieferantenSuchListe(filter, maxErgebnismenge);

      return _ErstelleErgebnisListe(wlielist);
    }

    private IList<LieferantenSuche> _ErstelleErgebnisListe(IList<Wlie> wlieliste)
    {
      // A null list from the service is treated like an empty one, so callers receive an empty
      // list rather than null.
      if (wlieliste == null || !wlieliste.Any())
      {
        return new List<LieferantenSuche>();
      }

      return wlieliste.Select(_ErstelleLieferantenSucheAusWlie).ToList();
    }

    private LieferantenSuche _ErstelleLieferantenSucheAusWlie(Wlie wlie)
    {
      // Name falls back to wlie_kurz when wlie_name1 is null, empty or whitespace; the supplier
      // number is formatted with the invariant culture so the text does not depend on the server
      // locale.
      return new LieferantenSuche
      {
        GLN = wlie.wlie_gln, 
        Land=wlie.wlie_land, 
        LieferantenNr=wlie.wlie_org_liefnr.ToString(CultureInfo.InvariantCulture), 
        Name=string.IsNullOrWhiteSpace(wlie.wlie_name1)? wlie.wlie_kurz: wlie.wlie_name1,
        ws_key=wlie.wlie_key_wlie
      };
    }

    /// <summary>
    /// Returns the MaxErgebnismengeLieferanten setting as a string, "1000" only when the key is
    /// missing; an empty value is passed on unchanged, and being virtual lets a subclass supply
    /// another value.
    /// </summary>
    protected virtual string _HoleMaxErgebnismengeLieferantenAusDerConfig()
    {
        return ConfigurationManager.AppSettings["MaxErgebnismengeLieferanten"] ?? "1000";
    }
    
    private IList<Filterkriterium> _ErstelleFilter(LieferantenSuchParameter suchparameter)
    {
        // With blank GLN and blank name, a single criterion on wlie_key_wlie greater than 0 is
        // returned instead of the Oder group.
        if (string.IsNullOrWhiteSpace(suchparameter.LieferantenGln)
            && string.IsNullOrWhiteSpace(suchparameter.LieferantenName))
        {
            return new List<Filterkriterium>
                   {
                       new Filterkriterium
                       {
                           Filtertyp = Filtertyp.Und,
                           Operator = Operator.GroesserAls,
                           Tabellenfeld = "wlie_key_wlie",
                           Wert = 0
                       }
                   };
        }

        // One outer Oder criterion with an empty FilterListe; both helpers below add into the
        // first list element, so it must stay at position 0.
        var filter = new List<Filterkriterium>
                     {
        new Filterkriterium
        {
            FilterListe = new List<Filterkriterium>(),
            Filtertyp = Filtertyp.Oder
        }
        };

        // GLN criterion goes in first, then the two name criteria; with only a GLN the group holds
        // one entry, with only a name two, with both three.
        _ErstelleGlnFilter(suchparameter, filter);

        _ErstelleNamenFilter(suchparameter, filter);
      
        return filter;
    }

    private void _ErstelleNamenFilter(LieferantenSuchParameter suchparameter, List<Filterkriterium> filter)
    {
      if (string.IsNullOrWhiteSpace(suchparameter.LieferantenName))
      {
         return;
      }
      
      // The same pattern is matched against wlie_kurz and wlie_name1; for name "Mueller" both
      // receive "%Mueller%".
      filter.First().FilterListe.Add(new Filterkriterium
      {
          Filtertyp = Filtertyp.Und,
          Operator = Operator.Like,
          Tabellenfeld = "wlie_kurz",
          Wert = _UmfasseSuchWert(suchparameter.LieferantenName)
      });

      filter.First().FilterListe.Add(new Filterkriterium
      {
          Filtertyp = Filtertyp.Und,
          Operator = Operator.Like,
          Tabellenfeld = "wlie_name1",
          Wert = _UmfasseSuchWert(suchparameter.LieferantenName)
      });
    }

    private void _ErstelleGlnFilter(LieferantenSuchParameter suchparameter, List<Filterkriterium> filter)
    {
      if (string.IsNullOrWhiteSpace(suchparameter.LieferantenGln))
      {
         return;
      }

      filter.First().FilterListe.Add(new Filterkriterium
      {
          Filtertyp = Filtertyp.Und,
          Operator = Operator.Like,
          Tabellenfeld = "wlie_gln",
          Wert = _UmfasseSuchWert(suchparameter.LieferantenGln)
      });
    }

    /// <summary>
    /// Wraps the trimmed value in percent signs for a Like match, so " abc " becomes "%abc%"; blank
    /// input becomes "%".
    /// </summary>
    private string _UmfasseSuchWert(string wert)
    {
        if (string.IsNullOrWhiteSpace(wert))
        {
            return "%";
        }

        return string.Format("%{0}%", wert.Trim());
    }
  } // end of public class SucheLieferantenImplementation : ISucheLieferantenService
  
} // end of namespace Implementationen.WebService
