/*
 * Defines the instrument types carried by risk rows. Instrument supplies value equality on Key and
 * Type, and the XmlInclude attributes let XmlSerializer read Bond and Swap elements where an
 * Instrument is declared.
 */
using System.Xml.Serialization;

namespace XamPivotGridXampl
{
    [XmlInclude(typeof(Bond))]
    [XmlInclude(typeof(Swap))]
    public class Instrument
    {
        public string Key { get; set; }
        public string Type { get; set; }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // Runtime types must match exactly, so a Bond and a Swap with the same Key and Type
            // are not equal. Bond's extra fields are not compared.
            return obj.GetType() == GetType() && Equals((Instrument)obj);
        }

        protected bool Equals(Instrument other)
        {
            return string.Equals(Key, other.Key) && string.Equals(Type, other.Type);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                return ((Key != null ? Key.GetHashCode() : 0) * 397) ^ (Type != null ? Type.GetHashCode() : 0);
            }
        }
    }

    public class Bond : Instrument
    {
        public string Country { get; set; }
        public string Issuer { get; set; }
        public string Ticker { get; set; }
        public string RatingFitch { get; set; }
        public string RatingStandardPoors { get; set; }
        public string Currency { get; set; }

    }
}
