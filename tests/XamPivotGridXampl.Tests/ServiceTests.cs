/*
 * Checks that the testing service parses 13 bond and swap risks with their fields, and that an
 * aggregate service returns the risks of each of its clients in turn, with or without a profile
 * argument.
 */
using System.Linq;
using Xunit;

namespace XamPivotGridXampl.Tests
{
    public class ServiceTests
    {
        [Fact]
        public void TestingServiceReadsTheResourcesBondsAndSwaps()
        {
            var risks = BucketRiskServiceClientFactory.GetBucketRiskServiceForTesting().GetAll().ToList();

            Assert.Equal(13, risks.Count);
            var bond = risks[0];
            Assert.Equal(new[] { "GOV", "NL0010661930", "NL", "Dutch State", "AAA", "AAA", "EUR", "2D", "CASHI", "754K" },
                new[] { bond.AssetType, bond.AssetId, bond.Country, bond.Issuer, bond.RatingFitch, bond.RatingSP, bond.Currency, bond.Tenor, bond.Curve, bond.Book });
            Assert.Equal(11.5m, bond.Risk);
            var swap = risks.Last();
            // A swap has no country, issuer, ratings or currency, and these come back as empty
            // strings, not null.
            Assert.Equal(new[] { "SWAP", "2963955M1", "", "", "", "", "", "10Y" },
                new[] { swap.AssetType, swap.AssetId, swap.Country, swap.Issuer, swap.RatingFitch, swap.RatingSP, swap.Currency, swap.Tenor });
            Assert.Equal(-95.5m, swap.Risk);
        }

        [Fact]
        public void AggregateServiceReturnsTheRisksOfEachService()
        {
            IBucketRiskServiceClientFactory clientFactory = new BucketRiskServiceClientFactory();
            var risks = clientFactory.GetBucketRiskServiceClient("A").GetAll().ToList();
            var service = clientFactory.CreateAggregateBucketRiskService(new[] { clientFactory.GetBucketRiskServiceClient("A"), clientFactory.GetBucketRiskServiceClient("B") });

            // Clients A and B are expected to give the same risks, so the aggregate is A's list
            // twice: duplicates are kept, not merged.
            Assert.Equal(risks.Concat(risks), service.GetAll());
            Assert.Equal(risks.Concat(risks), service.GetAll("profile"));
        }
    }
}
