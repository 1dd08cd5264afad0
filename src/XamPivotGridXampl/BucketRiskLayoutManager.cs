/*
 * Loads a layout string into a flat data source, clearing CanChangeLayout first; the constructor
 * sets it true and nothing here sets it back.
 */
namespace XamPivotGridXampl
{
    public class BucketRiskLayoutManager
    {
        private readonly BucketRiskFlatDataSource _dataSource;

        public BucketRiskLayoutManager(BucketRiskFlatDataSource dataSource)
        {
            _dataSource = dataSource;
            CanChangeLayout = true;
        }

        public bool CanChangeLayout { get; set; }

        public void LoadLayoutInner(string layout)
        {
            // Cleared before the load, so handlers of the result changes that the load raises
            // already see false.
            CanChangeLayout = false;
            _dataSource.LoadCustomizations(layout);
        }
    }
}
