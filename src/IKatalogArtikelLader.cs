/*
 * Contract that yields a single KatalogArtikel from server parameters, a list of AuswahlArtikel
 * and the WsArtikelListenSuchParameter search parameters.
 */
using System.Collections.Generic;
using GlobaleDefinitionen;
using GlobaleDefinitionen.WebService;

namespace Implementationen.WebService
{
    public interface IKatalogArtikelLader
    {
        KatalogArtikel ErmittelKatalogArtikelFuer(ServerParameter serverParameter, 
                                                  IList<AuswahlArtikel> auswahlArtikelListe,
                                                  WsArtikelListenSuchParameter suchParameter);
    }
}
