/*
 * Saves a customer's manual articles as one catalog per goods group of that customer. Speichere
 * does nothing for a null or empty article list. It loads the customer's groups and stops with an
 * info log entry when there are none. Otherwise it builds a single catalog from all articles and
 * saves that same catalog object once for each group. Errors from every save, including caught
 * exceptions, are collected in one FehlerObjekt that is created fresh on each call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElvoNex;
using GlobaleDefinitionen;
using GlobaleDefinitionen.WebService;

namespace Implementationen.WebService.ExportManuelleArtikel
{
  public class ManuelleArtikelSpeicherer : IManuelleArtikelSpeicherer
  {
    private readonly IGruppenKatalogErsteller _GruppenKatalogErsteller;

    private readonly IKatalogSpeicherer _KatalogSpeicherer;
    private readonly IWgrpService _WgrpImplementation;

    private ServerParameter _ServerParameter;
    private String _KundeGln;
    private IList<ManuellerArtikel> _Artikel;
    private FehlerObjekt _Fehler;
    private Pricat _Katalog;
    private IList<Wgrp> _Gruppen;


    public ManuelleArtikelSpeicherer() :
      this(new WgrpImplementation(), new GruppenKatalogErsteller(), new KatalogSpeicherer())
    {
    }

    public ManuelleArtikelSpeicherer(
      IWgrpService wgrpImplementation, 
      IGruppenKatalogErsteller gruppenKatalogErsteller, 
      IKatalogSpeicherer katalogSpeicherer)
    {
      _WgrpImplementation = wgrpImplementation;
      _GruppenKatalogErsteller = gruppenKatalogErsteller;
      _KatalogSpeicherer = katalogSpeicherer;
    }

    public void Speichere(ServerParameter parameter, String kunde, String kundeGln, IList<ManuellerArtikel> artikel)
    {
      if (!_SindArtikelVorhanden(artikel)) return;
      _Initialisiere(parameter, kundeGln, artikel);
      _ErmittleGruppen();

      if (!_SindGruppenVorhanden())
      {
        LogSchreiber.SchreibeLogEintrag(LogLevel.Info, "Es wurden keine Gruppen gefunden.", _ServerParameter.UserId, "IPOS", null);
        return;  
      }

      _ErstelleKatalog();
      _Speichere();
    }

    private Boolean _SindArtikelVorhanden(IEnumerable<ManuellerArtikel> artikel)
    {
      return (artikel != null) && artikel.Any();
    }

    private void _Initialisiere(ServerParameter parameter, String kundeGln, IList<ManuellerArtikel> artikel)
    {
      _ServerParameter = parameter;
      _KundeGln = kundeGln;
      _Artikel = artikel;
      // A fresh error object per call keeps errors from an earlier Speichere call from stopping
      // this one.
      _Fehler = new FehlerObjekt();
    }

    private void _ErmittleGruppen()
    {
      _Gruppen = _WgrpImplementation.HoleAlleGruppenFuer(_ServerParameter, _KundeGln);
    }

    private void _ErstelleKatalog()
    {
      _Katalog = _GruppenKatalogErsteller.Erstelle(_ServerParameter, _KundeGln, _Artikel);
    }

    private Boolean _SindGruppenVorhanden()
    {
      return _Gruppen != null && _Gruppen.Any();
    }

    private void _Speichere()
    {
      // Covers a catalog creator that returns null; the default creator does so only for an empty
      // article list, which Speichere has already turned away.
      if (_Katalog == null) return;
      _SpeichereKatalog();
    }

    private void _SpeichereKatalog()
    {
      foreach (Wgrp gruppe in _Gruppen)
      {
        _SpeichereKatalogFuer(gruppe);
        // Errors are checked after every group, so the first group with an error throws an
        // exception carrying all collected error text, and the remaining groups are not saved.
        if (_Fehler.HatFehler()) throw new Exception(_Fehler.ToString());
      }
    }

    private void _SpeichereKatalogFuer(Wgrp gruppe)
    {
      try
      {
        _Fehler.AddRange(_KatalogSpeicherer.Speichere(_ServerParameter, gruppe, _Katalog));
      }
      catch (Exception e)
      {
        // An exception is turned into an error entry and logged instead of propagating, so the
        // check in the loop decides whether to stop.
        _Fehler.AddRange(new FehlerObjekt(e.ToString()));
        LogSchreiber.SchreibeLogEintrag(LogLevel.Info, e.ToString(), _ServerParameter.UserId, "IPOS", null);
      }
    }
  }
}
