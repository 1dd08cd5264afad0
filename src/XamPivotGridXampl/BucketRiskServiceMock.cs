/*
 * Serves canned risk rows by deserializing an XML resource into an array of DTOs, parsed lazily
 * once per mock instance on first request and then shared by every later call.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using XamPivotGridXampl.Properties;
using System;

namespace XamPivotGridXampl
{       
    public class BucketRiskServiceMock : IBucketRiskService
    {
        private readonly Lazy<BucketRiskDTO[]> _bucketRiskDtos = new Lazy<BucketRiskDTO[]>(GetResponse);

        private static BucketRiskDTO[] GetResponse()
        {
            var xmlResponse = Resources.BucketRiskServiceResponse;
            var serializer = new XmlSerializer(typeof(BucketRiskDTO[]));
            using (var reader = new StringReader(xmlResponse))
            {
                return (BucketRiskDTO[])serializer.Deserialize(reader);
            }
        }

        public IEnumerable<BucketRiskDTO> GetAll()
        {
            return _bucketRiskDtos.Value;
        }

        /// <summary>
        /// The profile is ignored; every profile gets the same rows.
        /// </summary>
        public IEnumerable<BucketRiskDTO> GetAll(string profile)
        {
            return GetAll();
        }
    }
}
