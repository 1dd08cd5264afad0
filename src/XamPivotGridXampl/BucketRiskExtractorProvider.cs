/*
 * Resolves a risk extractor for a service name; any name gets a new pass-through extractor, the
 * name itself being unused.
 */
namespace XamPivotGridXampl
{
    public class BucketRiskExtractorProvider : IBucketRiskExtractorProvider
    {
        public IBucketRiskExtractor Get(string serviceName)
        {
            return new EmptyBucketRiskExtractor();
        }
    }
}
