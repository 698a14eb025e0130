/*
 * Declares saving a catalogue; PricatImplementation returns failures as FehlerObjekt messages.
 */
namespace GlobaleDefinitionen
{
    public interface IPricatService
    {
        FehlerObjekt Speichere(ServerParameter parameter, Pricat katalog);
    }
}
