using System;
using System.Collections.ObjectModel;
using System.Linq;
using GlobaleDefinitionen;

namespace Implementationen.WebService
{
    /// <summary>
    /// Value-style equality over all fields. The three collections are compared as sets: order and
    /// duplicates are ignored, so [a, a, b] equals [b, a].
    /// </summary>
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
            // The collections are read without null checks, so both instances need all three lists
            // set before Equals is called.
            return Equals(Waka, other.Waka) && Equals(Wkat, other.Wkat) && WagrListe.All(other.WagrListe.Contains) && other.WagrListe.All(WagrListe.Contains) && WkprListe.All(other.WkprListe.Contains) && other.WkprListe.All(WkprListe.Contains) && Equals(Wart, other.Wart) && WsSortimentListe.All(other.WsSortimentListe.Contains) && other.WsSortimentListe.All(WsSortimentListe.Contains) && Equals(Warm, other.Warm) && string.Equals(ExakteEigenschaften, other.ExakteEigenschaften) && string.Equals(Onlinebeschreibung, other.Onlinebeschreibung);
        }

        /// <summary>
        /// The exact runtime type is compared, so a subclass instance never equals a base instance
        /// even when every field matches.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != GetType()) return false;
            return Equals((UmsetzerDaten) obj);
        }
        
        /// <summary>
        /// The hash multiplies by 397 and XORs each field in a fixed order. The unchecked block
        /// lets the multiplication wrap around instead of throwing on overflow.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = (Waka != null ? Waka.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (Wkat != null ? Wkat.GetHashCode() : 0);
                // The collections contribute their own GetHashCode, not a hash of their contents.
                hashCode = (hashCode*397) ^ (WagrListe != null ? WagrListe.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (WkprListe != null ? WkprListe.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (Wart != null ? Wart.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (WsSortimentListe != null ? WsSortimentListe.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (Warm != null ? Warm.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (ExakteEigenschaften != null ? ExakteEigenschaften.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (Onlinebeschreibung != null ? Onlinebeschreibung.GetHashCode() : 0);
                return hashCode;
            }
        }

        /// <summary>
        /// Static Equals handles null on either side, so null == null is true and comparing null
        /// with an instance is false, without throwing.
        /// </summary>
        public static bool operator ==(UmsetzerDaten left, UmsetzerDaten right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(UmsetzerDaten left, UmsetzerDaten right)
        {
            return !Equals(left, right);
        }
    }
}
