/*
 * Contract that resolves one KatalogArtikelSchluessel from WsArtikelListenSuchParameter search
 * parameters and a sort string.
 */
using GlobaleDefinitionen;
using GlobaleDefinitionen.WebService;

namespace Implementationen.WebService
{
    public interface IKatalogArtikelKeyErmittlerAusAuswahlArtikel
    {
        KatalogArtikelSchluessel HoleSchluesselFuer(WsArtikelListenSuchParameter suchparameter, string sortierung);
    }
}
