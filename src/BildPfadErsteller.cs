/*
 * Builds a directory path by joining a settable base path with a given identifier, and rejects any
 * result that resolves outside that base. Callers must set Basispfad before calling
 * ErstelleBildpfad.
 */
using System;
using System.IO;

namespace Implementationen.WebService
{
    public class BildPfadErsteller : IBildPfadErsteller
    {
        public string Basispfad { get; set; }

        public string ErstelleBildpfad(string gln)
        {
            _ParameterCheck(gln);
            // If gln is rooted, Path.Combine returns gln alone and drops the base. The containment
            // check below then rejects that result.
            var bildpfad = Path.Combine(Basispfad, gln);
            if (!_LiegtInnerhalb(Basispfad, bildpfad))
            {
                throw new ArgumentException("Bildpfad liegt außerhalb des Basispfads", nameof(gln));
            }
            return bildpfad;
        }

        private static bool _LiegtInnerhalb(string basis, string pfad)
        {
            // The base gets exactly one trailing separator, so a base "C:\bilder" does not accept
            // "C:\bilder2\x" through a plain prefix match. The comparison ignores case.
            var basisVoll = Path.GetFullPath(basis).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            var pfadVoll = Path.GetFullPath(pfad);
            return pfadVoll.StartsWith(basisVoll, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// An empty gln is reported as ArgumentNullException, the same as null.
        /// </summary>
        private void _ParameterCheck(string gln)
        {
            if (string.IsNullOrEmpty(gln))
            {
                throw new ArgumentNullException(nameof(gln));
            }
            if (string.IsNullOrEmpty(Basispfad))
            {
                throw new ArgumentException("Basispfad ist nicht gesetzt");
            }
        }
    }
}
