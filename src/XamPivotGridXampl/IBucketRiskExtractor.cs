/*
 * Post-processes the risk rows a service returns before callers see them.
 */
using System.Collections.Generic;

namespace XamPivotGridXampl
{
    public interface IBucketRiskExtractor
    {
        IEnumerable<BucketRiskDTO> GetRisks(IEnumerable<BucketRiskDTO> serviceRisks);
    }
}
