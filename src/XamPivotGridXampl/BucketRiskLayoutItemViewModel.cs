/*
 * Holds one pivot layout as a string, such as saved customization text.
 */
namespace XamPivotGridXampl
{
    public class BucketRiskLayoutItemViewModel
    {
        public string Layout { get; set; }
    }
}
