/*
 * Combines several bucket risk sources into one: each public query runs the same call against
 * every wrapped service in turn and concatenates the results into a single list.
 */
using System;
using System.Collections.Generic;

namespace XamPivotGridXampl
{
    public class AggregateBucketRiskServices : IBucketRiskService
    {
        private readonly IEnumerable<IBucketRiskService> _services;

        public AggregateBucketRiskServices(IEnumerable<WcfBucketRiskWrapper> services)
        {
            _services = services;
        }

        public IEnumerable<BucketRiskDTO> GetAll()
        {
            return GetBucketRiskDTOs(service => service.GetAll());
        }

        public IEnumerable<BucketRiskDTO> GetAll(string profile)
        {
            return GetBucketRiskDTOs(service => service.GetAll(profile));
        }

        /// <summary>
        /// Results keep service order and duplicates. No services gives an empty list, and an
        /// exception from any service propagates, discarding rows already gathered.
        /// </summary>
        private IEnumerable<BucketRiskDTO> GetBucketRiskDTOs(Func<IBucketRiskService, IEnumerable<BucketRiskDTO>> serviceAction)
        {
            var riskItems = new List<BucketRiskDTO>();
            foreach (var service in _services)
            {
                riskItems.AddRange(serviceAction(service));
            }

            return riskItems;
        }
    }
}
