/*
 * Writes a byte array as a whole file, overwriting any existing file.
 */
using System.IO;

namespace ElvoNex
{
    public class DateiErzeuger : IDateiErzeuger
    {
        public void SchreibeDatenInDatei(string dateiname, byte[] daten)
        {
            File.WriteAllBytes(dateiname, daten);
        }
    }
}
