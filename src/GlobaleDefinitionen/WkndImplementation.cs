using ElvoNex.Datenzugriff;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Reads table wknd.
    /// </summary>
    public class WkndImplementation : TabellenZugriff<Wknd>, IWkndService
    {
    }
}
