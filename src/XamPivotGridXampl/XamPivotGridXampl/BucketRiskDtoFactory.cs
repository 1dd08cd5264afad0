/*
 * Supplies fixed sample bucket-risk rows as lazy iterators: one set covers books 754K and 754B,
 * and another adds book 754L. Each book holds one asset with five tenor buckets (2D, 1W, 3M, 1Y
 * and 5Y), all for the same issuer in EUR. No row exists until the sequence is enumerated, and
 * each pass creates new instances. Rows shared between the two methods still compare equal by
 * value through BucketRiskDto.Equals.
 */
using System.Collections.Generic;

namespace XamPivotGridXampl
{
  public class BucketRiskDtoFactory
  {
    /// <summary>
    /// Yields ten rows: five GOV rows on book 754K over curve CASHI, then five SWAP rows on 754B
    /// over CASHD. Because nothing is cached, enumerating twice gives two sets of distinct objects
    /// that are equal pairwise.
    /// </summary>
    public static IEnumerable<BucketRiskDto> GetAllExcept754L()
    {
      // The 754K risks rise by 11 per tenor, from 11 through 55, and sum to 165.
      yield return new BucketRiskDto
    {
      AssetType = "GOV",
      AssetId = "NL0010661930",
      Book = "754K",
      Risk = 11.0,
      Tenor = "2D",
      Curve = "CASHI",
      Issuer = "France Telecom",
      Currency = "EUR"
    };
      // Only Risk and Tenor change from the row above, and the other six properties repeat across
      // the block.
      yield return new BucketRiskDto
    {
      AssetType = "GOV",
      AssetId = "NL0010661930",
      Book = "754K",
      Risk = 22.0,
      Tenor = "1W",
      Curve = "CASHI",
      Issuer = "France Telecom",
      Currency = "EUR"
    };
      yield return new BucketRiskDto
    {
      AssetType = "GOV",
      AssetId = "NL0010661930",
      Book = "754K",
      Risk = 33.0,
      Tenor = "3M",
      Curve = "CASHI",
      Issuer = "France Telecom",
      Currency = "EUR"
    };
      yield return new BucketRiskDto
    {
      AssetType = "GOV",
      AssetId = "NL0010661930",
      Book = "754K",
      Risk = 44.0,
      Tenor = "1Y",
      Curve = "CASHI",
      Issuer = "France Telecom",
      Currency = "EUR"
    };
      yield return new BucketRiskDto
    {
      AssetType = "GOV",
      AssetId = "NL0010661930",
      Book = "754K",
      Risk = 55.0,
      Tenor = "5Y",
      Curve = "CASHI",
      Issuer = "France Telecom",
      Currency = "EUR"
    };

      // The 754B risks are not monotonic: 16.1, 22.5, 32.3 and 43.8, then 3.2 at 5Y, summing to
      // 117.9.
      yield return new BucketRiskDto
    {
      AssetType = "SWAP",
      AssetId = "2963955M1",
      Book = "754B",
      Risk = 16.1,
      Tenor = "2D",
      Curve = "CASHD",
      Issuer = "France Telecom",
      Currency = "EUR"
    };
      yield return new BucketRiskDto
    {
      AssetType = "SWAP",
      AssetId = "2963955M1",
      Book = "754B",
      Risk = 22.5,
      Tenor = "1W",
      Curve = "CASHD",
      Issuer = "France Telecom",
      Currency = "EUR"
    };
      yield return new BucketRiskDto
    {
      AssetType = "SWAP",
      AssetId = "2963955M1",
      Book = "754B",
      Risk = 32.3,
      Tenor = "3M",
      Curve = "CASHD",
      Issuer = "France Telecom",
      Currency = "EUR"
    };
      yield return new BucketRiskDto
    {
      AssetType = "SWAP",
      AssetId = "2963955M1",
      Book = "754B",
      Risk = 43.8,
      Tenor = "1Y",
      Curve = "CASHD",
      Issuer = "France Telecom",
      Currency = "EUR"
    };
      yield return new BucketRiskDto
    {
      AssetType = "SWAP",
      AssetId = "2963955M1",
      Book = "754B",
      Risk = 3.2,
      Tenor = "5Y",
      Curve = "CASHD",
      Issuer = "France Telecom",
      Currency = "EUR"
    };
    }

    /// <summary>
    /// Yields fifteen rows: the same ten as GetAllExcept754L, with identical values in the same
    /// order, followed by five GOV rows on book 754L. Comparing the two sequences by value
    /// therefore leaves exactly the 754L rows as the difference.
    /// </summary>
    public static IEnumerable<BucketRiskDto> CreateAll()
    {
      // Each row here matches its counterpart in GetAllExcept754L on every property, so Equals and
      // GetHashCode agree across the two methods.
      yield return new BucketRiskDto
    {
      AssetType = "GOV",
      AssetId = "NL0010661930",
      Book = "754K",
      Risk = 11.0,
      Tenor = "2D",
      Curve = "CASHI",
      Issuer = "France Telecom",
      Currency = "EUR"
    };
      yield return new BucketRiskDto
    {
      AssetType = "GOV",
      AssetId = "NL0010661930",
      Book = "754K",
      Risk = 22.0,
      Tenor = "1W",
      Curve = "CASHI",
      Issuer = "France Telecom",
      Currency = "EUR"
    };
      yield return new BucketRiskDto
    {
      AssetType = "GOV",
      AssetId = "NL0010661930",
      Book = "754K",
      Risk = 33.0,
      Tenor = "3M",
      Curve = "CASHI",
      Issuer = "France Telecom",
      Currency = "EUR"
    };
      yield return new BucketRiskDto
    {
      AssetType = "GOV",
      AssetId = "NL0010661930",
      Book = "754K",
      Risk = 44.0,
      Tenor = "1Y",
      Curve = "CASHI",
      Issuer = "France Telecom",
      Currency = "EUR"
    };
      yield return new BucketRiskDto
    {
      AssetType = "GOV",
      AssetId = "NL0010661930",
      Book = "754K",
      Risk = 55.0,
      Tenor = "5Y",
      Curve = "CASHI",
      Issuer = "France Telecom",
      Currency = "EUR"
    };

      // Within each book every row has a different tenor, so no two of the fifteen rows are equal
      // to each other.
      yield return new BucketRiskDto
    {
      AssetType = "SWAP",
      AssetId = "2963955M1",
      Book = "754B",
      Risk = 16.1,
      Tenor = "2D",
      Curve = "CASHD",
      Issuer = "France Telecom",
      Currency = "EUR"
    };
      yield return new BucketRiskDto
    {
      AssetType = "SWAP",
      AssetId = "2963955M1",
      Book = "754B",
      Risk = 22.5,
      Tenor = "1W",
      Curve = "CASHD",
      Issuer = "France Telecom",
      Currency = "EUR"
    };
      yield return new BucketRiskDto
    {
      AssetType = "SWAP",
      AssetId = "2963955M1",
      Book = "754B",
      Risk = 32.3,
      Tenor = "3M",
      Curve = "CASHD",
      Issuer = "France Telecom",
      Currency = "EUR"
    };
      yield return new BucketRiskDto
    {
      AssetType = "SWAP",
      AssetId = "2963955M1",
      Book = "754B",
      Risk = 43.8,
      Tenor = "1Y",
      Curve = "CASHD",
      Issuer = "France Telecom",
      Currency = "EUR"
    };
      yield return new BucketRiskDto
    {
      AssetType = "SWAP",
      AssetId = "2963955M1",
      Book = "754B",
      Risk = 3.2,
      Tenor = "5Y",
      Curve = "CASHD",
      Issuer = "France Telecom",
      Currency = "EUR"
    };

      // The 754L rows use a different asset id and curve CASHF. Their risks of 14.1, 27.5, 36.3,
      // 48.8 and 53.2 total 179.9, so the whole set sums to 462.8.
      yield return new BucketRiskDto
      {
        AssetType = "GOV",
        AssetId = "FR0010809970",
        Book = "754L",
        Risk = 14.1,
        Tenor = "2D",
        Curve = "CASHF",
        Issuer = "France Telecom",
        Currency = "EUR"
      };
      yield return new BucketRiskDto
      {
        AssetType = "GOV",
        AssetId = "FR0010809970",
        Book = "754L",
        Risk = 27.5,
        Tenor = "1W",
        Curve = "CASHF",
        Issuer = "France Telecom",
        Currency = "EUR"
      };
      yield return new BucketRiskDto
      {
        AssetType = "GOV",
        AssetId = "FR0010809970",
        Book = "754L",
        Risk = 36.3,
        Tenor = "3M",
        Curve = "CASHF",
        Issuer = "France Telecom",
        Currency = "EUR"
      };
      yield return new BucketRiskDto
      {
        AssetType = "GOV",
        AssetId = "FR0010809970",
        Book = "754L",
        Risk = 48.8,
        Tenor = "1Y",
        Curve = "CASHF",
        Issuer = "France Telecom",
        Currency = "EUR"
      };
      // This is the last row yielded; the iterator then finishes with fifteen rows in all.
      yield return new BucketRiskDto
      {
        AssetType = "GOV",
        AssetId = "FR0010809970",
        Book = "754L",
        Risk = 53.2,
        Tenor = "5Y",
        Curve = "CASHF",
        Issuer = "France Telecom",
        Currency = "EUR"
      };
    }
  }
}
