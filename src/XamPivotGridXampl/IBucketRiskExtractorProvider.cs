/*
 * Chooses the risk extractor to apply for a named service.
 */
namespace XamPivotGridXampl
{
    public interface IBucketRiskExtractorProvider
    {
        IBucketRiskExtractor Get(string serviceName);
    }
}
