using ElvoNex.Datenzugriff;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Reads table warm.
    /// </summary>
    public class WarmImplementation : TabellenZugriff<Warm>, IWarmService
    {
    }
}
