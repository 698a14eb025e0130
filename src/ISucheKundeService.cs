/*
 * Contract returning ObservableCollection results: Wknd entries for a customer GLN and number, and
 * Wkli entries for a customer GLN.
 */
using System.Collections.ObjectModel;
using GlobaleDefinitionen;

namespace Implementationen.WebService
{
  public interface ISucheKundeService
  {
     ObservableCollection<Wknd> HoleAlleFuer(ServerParameter parameter, string kundenGln, string kundenNr);
     ObservableCollection<Wkli> HoleAlleZuordnungen(ServerParameter parameter, string kundenGln);
  }
}
