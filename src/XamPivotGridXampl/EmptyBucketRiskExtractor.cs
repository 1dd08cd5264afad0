/*
 * Pass-through extractor: returns the service's risk rows as the same sequence, unfiltered and
 * unchanged.
 */
using System.Collections.Generic;

namespace XamPivotGridXampl
{
    public class EmptyBucketRiskExtractor : IBucketRiskExtractor
    {
        public IEnumerable<BucketRiskDTO> GetRisks(IEnumerable<BucketRiskDTO> serviceRisks)
        {
            return serviceRisks;
        }
    }
}
