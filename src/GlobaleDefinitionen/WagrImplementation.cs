using ElvoNex.Datenzugriff;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Reads table wagr.
    /// </summary>
    public class WagrImplementation : TabellenZugriff<Wagr>, IWagrService
    {
    }
}
