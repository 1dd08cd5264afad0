/*
 * One flattened risk row for the pivot grid: it carries an Instrument plus tenor, curve, book and
 * risk amount, and exposes instrument details as flat string properties the grid can group on.
 * Equality and hashing identify a row by its instrument, tenor, curve and book.
 */
using System;

namespace XamPivotGridXampl
{
    public class BucketRiskDTO
    {
        /// <summary>
        /// Must be set before AssetType or AssetId is read, since those dereference it directly.
        /// The Bond-only properties instead treat null as not a bond.
        /// </summary>
        public Instrument Instrument { get; set; }

        public string AssetType
        {
            get { return Instrument.Type; }
        }

        public string AssetId
        {
            get { return Instrument.Key; }
        }

        public string Country
        {
            get
            {
                // Non-bond instruments, such as a Swap, yield an empty string here and in the
                // other bond-only columns rather than null.
                var bond = Instrument as Bond;
                return bond == null ? string.Empty : bond.Country;
            }
        }

        public string Issuer
        {
            get
            {
                var bond = Instrument as Bond;
                return bond == null ? string.Empty : bond.Issuer;
            }
        }

        public string RatingFitch
        {
            get
            {
                var bond = Instrument as Bond;
                return bond == null ? string.Empty : bond.RatingFitch;
            }
        }

        public string RatingSP
        {
            get
            {
                var bond = Instrument as Bond;
                return bond == null ? string.Empty : bond.RatingStandardPoors;
            }
        }

        public string Currency
        {
            get
            {
                var bond = Instrument as Bond;
                return bond == null ? string.Empty : bond.Currency;
            }
        }

        public decimal Risk { get; set; }
        public string Tenor { get; set; }
        public string Curve { get; set; }
        public string Book { get; set; }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            return obj.GetType() == GetType() && Equals((BucketRiskDTO)obj);
        }

        protected bool Equals(BucketRiskDTO other)
        {
            // Risk is left out, so two rows for the same instrument, tenor, curve and book compare
            // equal even when their risk amounts differ.
            return Equals(Instrument, other.Instrument) &&
                   string.Equals(Tenor, other.Tenor) &&
                   string.Equals(Curve, other.Curve) && string.Equals(Book, other.Book);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Each step multiplies by 397 and XORs the next field's hash, with null fields
                // counting as 0. Unchecked lets the multiplication wrap on overflow.
                var hashCode = (Instrument != null ? Instrument.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (Tenor != null ? Tenor.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (Curve != null ? Curve.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (Book != null ? Book.GetHashCode() : 0);
                return hashCode;
            }
        }
    }
}
