/*
 * Appends one KatalogArtikelPreis to the article for each Wkpr in WkprListe, in list order.
 */
using GlobaleDefinitionen;
using GlobaleDefinitionen.WebService;

namespace Implementationen.WebService
{
    public class UmsetzerPreise : IUmsetzer
    {
        #region Schnittstellenmethoden
        public void SetzeWerteImKatalogArtikel(KatalogArtikel katalogArtikel, UmsetzerDaten umsetzerDaten)
        {
            foreach (Wkpr wkpr in umsetzerDaten.WkprListe)
            {
                katalogArtikel.Preise.Add(new KatalogArtikelPreis
                {
                    Ean = wkpr.wkpr_ean,
                    Ek = !wkpr.wkpr_ek_brutto.HasValue ? 0.00m : wkpr.wkpr_ek_brutto.Value,
                    Vk =  !wkpr.wkpr_vk_soll.HasValue ? 0.00m : wkpr.wkpr_vk_soll.Value,
                    EkWaehrung = wkpr.wkpr_ek_waer,
                    VkWaehrung = wkpr.wkpr_vk_waer
                });
            }
        }
        #endregion
    }
}
