using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Hands out the current time.
    /// </summary>
    public static class DatumsBereitsteller
    {
        public static DateTime Jetzt()
        {
            return DateTime.Now;
        }
    }
}
