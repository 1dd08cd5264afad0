/*
 * Builds an aggregate service over the client named BucketRiskService and turns all its risks into
 * a flat data source. It then runs this thread's dispatcher until the lowest-priority shutdown
 * comes up, so setup queued at higher priority runs first. Finally it prints the computed grid as
 * a table.
 */
using System;
using System.Linq;
using System.Windows.Threading;

namespace XamPivotGridXampl
{
    public class Program
    {
        // Loads the service's risks, lets the dispatcher lay out the pivot and prints the grid it computed.
        public static void Main()
        {
            IBucketRiskServiceClientFactory clientFactory = new BucketRiskServiceClientFactory();
            var service = clientFactory.CreateAggregateBucketRiskService(new[] { clientFactory.GetBucketRiskServiceClient("BucketRiskService") });
            var flatDataSource = BucketRiskFlatDataSourceFactoryRealService.Create(service.GetAll());

            var dispatcher = Dispatcher.CurrentDispatcher;
            dispatcher.BeginInvoke(new Action(dispatcher.InvokeShutdown), DispatcherPriority.SystemIdle);
            Dispatcher.Run();

            var result = flatDataSource.Result;
            Console.WriteLine("{0,-6}{1}", string.Empty, string.Concat(result.ColumnMembers.Select(column => string.Format("{0,10}", column))));
            for (var row = 0; row < result.RowMembers.Count; row++)
            {
                // A cell where no item falls is a null decimal?, which string.Format pads to ten
                // blanks, as the expected output's empty cells show.
                var cells = Enumerable.Range(0, result.ColumnMembers.Count).Select(column => string.Format("{0,10}", result.Cells[row, column]));
                Console.WriteLine("{0,-6}{1}", result.RowMembers[row], string.Concat(cells));
            }
        }
    }
}
