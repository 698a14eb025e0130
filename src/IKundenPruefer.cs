/*
 * Contract whose two PruefeKunden overloads check a customer by GLN and number, one also taking a
 * supplier GLN, alongside settable properties for an error text, customer data and several flags.
 */
namespace Implementationen.WebService
{
  public interface IKundenPruefer
  {
     string Fehler { get; set; }

     string KundenNr { get; set; }

     string KundenGln { get; set; }

     string KundenMitg { get; set; }

     bool KundenLieferantenErgaenzungNutzen { get; set; }

     bool HatEccVertrag { get; set; }

     bool IstSabu { get; set; }

     bool NutztBte { get; set; }

     bool PruefeKunden(string kundenGln, string kundenNr);
     bool PruefeKunden(string kundenGln, string kundenNr, string lieferantenGln);
  }
}
