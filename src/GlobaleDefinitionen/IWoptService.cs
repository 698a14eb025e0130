/*
 * Declares reading option number nummer, converted to the caller's type T.
 */
namespace GlobaleDefinitionen
{
    public interface IWoptService
    {
        T HoleOption<T>(ServerParameter parameter, int nummer);
    }
}
