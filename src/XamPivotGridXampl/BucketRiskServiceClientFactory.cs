/*
 * Supplies risk services: every server name gets a wrapper around a fresh mock that serves rows
 * from an embedded XML resource, and a list of wrappers can be merged into one aggregate service.
 */
using System.Collections.Generic;

namespace XamPivotGridXampl
{
    public class BucketRiskServiceClientFactory : IBucketRiskServiceClientFactory
    {
        public static IBucketRiskService GetBucketRiskServiceForTesting()
        {
            return new BucketRiskServiceMock();
        }

        public WcfBucketRiskWrapper GetBucketRiskServiceClient(string serverName)
        {
            return new WcfBucketRiskWrapper(GetBucketRiskServiceForTesting(), serverName);
        }

        public IBucketRiskService CreateAggregateBucketRiskService(IEnumerable<WcfBucketRiskWrapper> servicesToLoad)
        {
            return new AggregateBucketRiskServices(servicesToLoad);
        }
    }
}
