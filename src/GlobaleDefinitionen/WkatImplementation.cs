using ElvoNex.Datenzugriff;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Reads table wkat.
    /// </summary>
    public class WkatImplementation : TabellenZugriff<Wkat>, IWkatService
    {
    }
}
