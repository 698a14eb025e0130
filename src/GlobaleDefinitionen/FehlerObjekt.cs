/*
 * Serves as the result of operations such as Speichere and the REST calls. An empty instance means
 * success, and the constructor that takes a message adds exactly one entry. AddRange merges
 * another result's messages into this one.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Collects the error messages of an operation; no message means no error.
    /// </summary>
    public class FehlerObjekt
    {
        public List<Meldung> Fehlermeldungen { get; } = new List<Meldung>();

        public FehlerObjekt()
        {
        }

        public FehlerObjekt(string fehlermeldung)
        {
            Fehlermeldungen.Add(new Meldung { Fehlermeldung = fehlermeldung });
        }

        public bool HatFehler()
        {
            return Fehlermeldungen.Any();
        }

        public void AddRange(FehlerObjekt andere)
        {
            Fehlermeldungen.AddRange(andere.Fehlermeldungen);
        }

        /// <summary>
        /// Joins the messages with newlines; a result with no messages gives an empty string.
        /// </summary>
        public override string ToString()
        {
            return string.Join(Environment.NewLine, Fehlermeldungen.Select(x => x.Fehlermeldung));
        }
    }
}
