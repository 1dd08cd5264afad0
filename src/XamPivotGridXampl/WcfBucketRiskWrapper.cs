/*
 * Decorates a risk service with an extractor chosen once by service name at construction. Every
 * query fetches rows from the inner service and passes them through that extractor before
 * returning.
 */
using System;
using System.Collections.Generic;

namespace XamPivotGridXampl
{
    public class WcfBucketRiskWrapper : IBucketRiskService
    {
        private readonly IBucketRiskService _bucketRiskService;
        private readonly IBucketRiskExtractor _bucketRiskExtractor;

        public WcfBucketRiskWrapper(IBucketRiskService bucketRiskService, string serviceName)
            : this(bucketRiskService, new BucketRiskExtractorProvider(), serviceName)
        { }

        /// <summary>
        /// Lets callers supply the extractor provider; the public constructor uses
        /// BucketRiskExtractorProvider.
        /// </summary>
        internal WcfBucketRiskWrapper(IBucketRiskService bucketRiskService, IBucketRiskExtractorProvider riskExtractorProvider, string serviceName)
        {
            _bucketRiskService = bucketRiskService;
            _bucketRiskExtractor = riskExtractorProvider.Get(serviceName);
        }

        public IEnumerable<BucketRiskDTO> GetAll()
        {
            return SafeExecuteServiceMethod(() => _bucketRiskExtractor.GetRisks(_bucketRiskService.GetAll()));
        }

        public IEnumerable<BucketRiskDTO> GetAll(string profile)
        {
            return SafeExecuteServiceMethod(() => _bucketRiskExtractor.GetRisks(_bucketRiskService.GetAll(profile)));
        }

        /// <summary>
        /// Invokes the delegate directly and returns its result, so exceptions from the service or
        /// extractor reach the caller.
        /// </summary>
        private static IEnumerable<BucketRiskDTO> SafeExecuteServiceMethod(Func<IEnumerable<BucketRiskDTO>> serviceMethod)
        {
            return serviceMethod();
        }
    }
}
