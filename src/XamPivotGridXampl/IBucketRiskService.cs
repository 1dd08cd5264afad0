/*
 * Contracts for fetching risk rows, optionally per profile, and for creating per-server wrapped
 * clients and an aggregate service over several of them.
 */
using System.Collections.Generic;

namespace XamPivotGridXampl
{
    public interface IBucketRiskService
    {
        IEnumerable<BucketRiskDTO> GetAll();
        IEnumerable<BucketRiskDTO> GetAll(string profile);
    }
   
    public interface IBucketRiskServiceClientFactory
    {
        WcfBucketRiskWrapper GetBucketRiskServiceClient(string serverName);
        IBucketRiskService CreateAggregateBucketRiskService(IEnumerable<WcfBucketRiskWrapper> servicesToLoad);
    }
}
