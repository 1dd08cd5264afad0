/*
 * A value object for one risk figure keyed by asset type, asset id, book, tenor, curve, issuer and
 * currency. Equality and hash code both cover all eight properties, so instances holding the same
 * values compare equal and hash alike.
 */
namespace XamPivotGridXampl
{
  public class BucketRiskDto
  {
    public override bool Equals(object obj)
    {
      if (ReferenceEquals(null, obj))
      {
        return false;
      }
      if (ReferenceEquals(this, obj))
      {
        return true;
      }
      // Requires the exact same runtime type, so a derived instance never equals a base instance
      // even when every value matches.
      return GetType() == obj.GetType() && Equals((BucketRiskDto) obj);
    }

    public bool Equals(BucketRiskDto another)
    {
      // Static string.Equals treats two null strings as equal, while Risk is compared as an exact
      // double with ==.
      return !ReferenceEquals(null, another) && string.Equals(AssetType, another.AssetType) && string.Equals(AssetId, another.AssetId) && string.Equals(Book, another.Book) && Risk == another.Risk && string.Equals(Tenor, another.Tenor) && string.Equals(Curve, another.Curve) && string.Equals(Issuer, another.Issuer) && string.Equals(Currency, another.Currency);
    }

    public override int GetHashCode()
    {
      // Overflow from multiplying by 397 wraps instead of throwing, and the fields folded in are
      // the same set Equals compares.
      unchecked
      {
        int hashCode = AssetType.GetHashCodeOrDefault();
        hashCode = (hashCode*397) ^ AssetId.GetHashCodeOrDefault();
        hashCode = (hashCode*397) ^ Book.GetHashCodeOrDefault();
        hashCode = (hashCode*397) ^ Risk.GetHashCode();
        hashCode = (hashCode*397) ^ Tenor.GetHashCodeOrDefault();
        hashCode = (hashCode*397) ^ Curve.GetHashCodeOrDefault();
        hashCode = (hashCode*397) ^ Issuer.GetHashCodeOrDefault();
        hashCode = (hashCode*397) ^ Currency.GetHashCodeOrDefault();
        return hashCode;
      }
    }

    public string AssetType { get; set; }

    public string AssetId { get; set; }

    public string Book { get; set; }

    public double Risk { get; set; }

    public string Tenor { get; set; }

    public string Curve { get; set; }

    public string Issuer { get; set; }

    public string Currency { get; set; }
  }
}
