using ElvoNex.Datenzugriff;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Reads table waob.
    /// </summary>
    public class WaobImplementation : TabellenZugriff<Waob>, IWaobService
    {
    }
}
