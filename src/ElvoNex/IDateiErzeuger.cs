/*
 * Abstracts writing a byte array into a named file, as DateiErzeuger does.
 */
namespace ElvoNex
{
    public interface IDateiErzeuger
    {
        void SchreibeDatenInDatei(string dateiname, byte[] daten);
    }
}
