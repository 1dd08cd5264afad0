namespace XamPivotGridXampl
{
    public class BucketRiskServiceClientFactory
    {
        public static IBucketRiskService GetBucketRiskServiceForTesting()
        {
            return new BucketRiskServiceMock();
        }
    }
}
