/*
 * Bundles the data records that one article conversion works on and gives them value equality.
 * Single records and strings are compared with their own Equals. The three collections are
 * compared as sets, so order and duplicates are ignored. GetHashCode follows the same rules so
 * that equal instances hash alike.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using GlobaleDefinitionen;

namespace Implementationen.WebService
{
    public class UmsetzerDaten : IEquatable<UmsetzerDaten>
    {
        public Waka Waka;
        public Wkat Wkat;
        public ObservableCollection<Wagr> WagrListe;
        public ObservableCollection<Wkpr> WkprListe;
        public Wart Wart;
        public ObservableCollection<WsSortiment> WsSortimentListe;
        public Warm Warm;
        public string ExakteEigenschaften;
        public string Onlinebeschreibung;

        public bool Equals(UmsetzerDaten other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            return Equals(Waka, other.Waka) && Equals(Wkat, other.Wkat) && _SindGleicheMengen(WagrListe, other.WagrListe) && _SindGleicheMengen(WkprListe, other.WkprListe) && Equals(Wart, other.Wart) && _SindGleicheMengen(WsSortimentListe, other.WsSortimentListe) && Equals(Warm, other.Warm) && string.Equals(ExakteEigenschaften, other.ExakteEigenschaften) && string.Equals(Onlinebeschreibung, other.Onlinebeschreibung);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // The exact type check makes an instance of a derived type unequal to a base instance,
            // even when all field values match.
            if (obj.GetType() != GetType()) return false;
            return Equals((UmsetzerDaten) obj);
        }
        
        public override int GetHashCode()
        {
            // unchecked lets the multiply-and-XOR chain wrap on overflow instead of throwing in a
            // checked build.
            unchecked
            {
                var hashCode = (Waka != null ? Waka.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (Wkat != null ? Wkat.GetHashCode() : 0);
                // The collections contribute a hash of their contents, as Equals compares them.
                hashCode = (hashCode*397) ^ _MengenHash(WagrListe);
                hashCode = (hashCode*397) ^ _MengenHash(WkprListe);
                hashCode = (hashCode*397) ^ (Wart != null ? Wart.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ _MengenHash(WsSortimentListe);
                hashCode = (hashCode*397) ^ (Warm != null ? Warm.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (ExakteEigenschaften != null ? ExakteEigenschaften.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (Onlinebeschreibung != null ? Onlinebeschreibung.GetHashCode() : 0);
                return hashCode;
            }
        }

        private static bool _SindGleicheMengen<T>(ObservableCollection<T> links, ObservableCollection<T> rechts)
        {
            if (links == null || rechts == null) return links == rechts;
            // Each side must contain every element of the other, compared with element Equals, so
            // [a, a, b] equals [b, a]. Two null collections are equal. A null collection and a
            // non-null one are not equal, even when the non-null one is empty.
            return links.All(rechts.Contains) && rechts.All(links.Contains);
        }

        /// <summary>
        /// Order and duplicates do not change the hash, as they do not change Equals.
        /// </summary>
        private static int _MengenHash<T>(ObservableCollection<T> liste)
        {
            // XOR does not depend on order, and Distinct keeps duplicates from cancelling out.
            // Without it, [a, a, b] would hash as b while the equal [b, a] hashes as a ^ b. Null
            // elements add 0.
            return liste == null ? 0 : liste.Distinct().Aggregate(0, (hash, x) => hash ^ (x != null ? x.GetHashCode() : 0));
        }

        public static bool operator ==(UmsetzerDaten left, UmsetzerDaten right)
        {
            // Static object.Equals handles null on either side before it calls the overridden
            // Equals, so two null references compare equal.
            return Equals(left, right);
        }

        public static bool operator !=(UmsetzerDaten left, UmsetzerDaten right)
        {
            return !Equals(left, right);
        }
    }
}
