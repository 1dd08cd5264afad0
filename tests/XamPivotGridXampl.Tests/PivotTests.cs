/*
 * Checks the printed pivot table, the setup that the data sources defer to this thread's
 * dispatcher, refreshes that keep the layout, event removal and the change-layout command, both on
 * this thread and from another one. Most tests build a source and then call RunDispatcher so the
 * queued setup has run before Result is read. Main's console output is captured by swapping
 * Console.Out and restoring it afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Threading;
using Xunit;

namespace XamPivotGridXampl.Tests
{
    public class PivotTests
    {
        /// <summary>
        /// Row members of the sample data in tenor date order, not text order: 2D, then 1W, then
        /// 3M, where sorting as text would put 1W first.
        /// </summary>
        private static readonly string[] SampleTenors = { "2D", "1W", "3M", "1Y", "5Y" };

        [Fact]
        public void StartPrintsRiskSumsByTenorInDateOrderAndAssetType()
        {
            var console = Console.Out;
            var output = new StringWriter();
            // Restored in the finally block, so later tests still write to the real console even
            // if Main throws.
            Console.SetOut(output);
            try
            {
                Program.Main();
            }
            finally
            {
                Console.SetOut(console);
            }

            // Each line is a 6-wide tenor label followed by 10-wide cells. Blanks are tenor and
            // asset type pairs with no risk. The last empty string makes the joined text end with
            // the newline of the final WriteLine.
            var expected = new[]
            {
                "            CORP       GOV      SWAP",
                "2D                    25.6      16.1",
                "1W          27.5                    ",
                "3M                    36.3          ",
                "6M         -12.4                    ",
                "1Y                   44.25     -43.8",
                "2Y            18                    ",
                "5Y                    53.2          ",
                "10Y                    120     -95.5",
                "30Y                 210.75          ",
                ""
            };
            Assert.Equal(string.Join(Environment.NewLine, expected), output.ToString());
        }

        [Fact]
        public void UnknownTenorFailsOnceTheDeferredSetupRuns()
        {
            var risk = new BucketRiskDTO { Instrument = new Swap { Key = "2963955M1", Type = "SWAP" }, Tenor = "13M", Risk = 1m };
            // Create alone must not throw. The failure comes from setup queued on the dispatcher,
            // so it appears only when RunDispatcher runs that queue.
            BucketRiskFlatDataSourceFactoryRealService.Create(new[] { risk });

            // Run lets the exception through unwrapped and its finally block drops this thread's
            // dispatcher, so the shutdown still queued on it does not reach later tests.
            Assert.Throws<ArgumentOutOfRangeException>(() => RunDispatcher());
        }

        [Fact]
        public void SampleRefreshDropsBook754LAndKeepsTheLayout()
        {
            var flatDataSource = BucketRiskFlatDataSourceFactory.Create();
            // Runs the queued setup so that rows, columns and the measure are in place before
            // Result is read.
            RunDispatcher();
            Assert.Equal(SampleTenors, flatDataSource.Result.RowMembers);
            Assert.Equal(new[] { "GOV", "SWAP" }, flatDataSource.Result.ColumnMembers);
            // Cell 0,0 is tenor 2D against GOV. It falls from 25.1 to 11.0 below, so 14.1 of it
            // comes from book 754L.
            Assert.Equal(25.1m, flatDataSource.Result.Cells[0, 0]);
            var results = 0;
            ((IFlatDataSource<BucketRiskDto>)flatDataSource).ResultChanged += (sender, args) => results++;

            // No RunDispatcher follows, so the refresh itself must recompute Result and raise the
            // event for the asserts below to pass.
            flatDataSource.RefreshDataSource(BucketRiskDtoFactory.GetAllExcept754L());

            Assert.NotEqual(0, results);
            // The same rows and columns after new items show that the refresh kept the layout.
            Assert.Equal(SampleTenors, flatDataSource.Result.RowMembers);
            Assert.Equal(new[] { "GOV", "SWAP" }, flatDataSource.Result.ColumnMembers);
            Assert.Equal(11.0m, flatDataSource.Result.Cells[0, 0]);
        }

        [Fact]
        public void RemovedResultChangedHandlerIsNoLongerCalled()
        {
            IFlatDataSource<BucketRiskDto> flatDataSource = BucketRiskFlatDataSourceFactory.Create();
            var results = 0;
            EventHandler<EventArgs> handler = (sender, args) => results++;
            flatDataSource.ResultChanged += handler;
            // Removal works because the same delegate instance is passed both times.
            flatDataSource.ResultChanged -= handler;

            flatDataSource.RefreshDataSource(BucketRiskDtoFactory.GetAllExcept754L());

            Assert.Equal(0, results);
        }

        [Fact]
        public void ChangeLayoutCommandPutsASavedLayoutBack()
        {
            var flatDataSource = BucketRiskFlatDataSourceFactory.Create();
            RunDispatcher();
            // Saved while the full layout is in place, so it can be put back after Rows is
            // cleared.
            var layoutItem = new BucketRiskLayoutItemViewModel { Layout = flatDataSource.SaveCustomizations() };
            var command = new BucketRiskChangeLayoutCommand(new BucketRiskLayoutManager(flatDataSource), new GuiHelper());
            flatDataSource.Rows.Clear();
            var canExecuteWhileLoading = new List<bool>();
            // Records CanExecute at every result change during the loads; none of them may be
            // true, and after the loads it must be true again.
            flatDataSource.ResultChanged += (sender, args) => canExecuteWhileLoading.Add(command.CanExecute(null));

            // Whatever the command does with a plain string, rows must still be empty after it;
            // only the layout item in the next call brings them back.
            command.Execute(flatDataSource.SaveCustomizations());
            Assert.Empty(flatDataSource.Result.RowMembers);
            command.Execute(layoutItem);

            Assert.Equal(SampleTenors, flatDataSource.Result.RowMembers);
            Assert.Equal(25.1m, flatDataSource.Result.Cells[0, 0]);
            Assert.DoesNotContain(true, canExecuteWhileLoading);
            Assert.True(command.CanExecute(null));
        }

        [Fact]
        public void ChangeLayoutOffTheDispatcherThreadWaitsForTheDispatcher()
        {
            var flatDataSource = BucketRiskFlatDataSourceFactory.Create();
            RunDispatcher();
            var layoutItem = new BucketRiskLayoutItemViewModel { Layout = flatDataSource.SaveCustomizations() };
            var command = new BucketRiskChangeLayoutCommand(new BucketRiskLayoutManager(flatDataSource), new GuiHelper());
            flatDataSource.Columns.Clear();

            // The command runs on another thread, and the change must wait for this thread's
            // dispatcher, so columns stay empty until RunDispatcher.
            var thread = new Thread(() => command.Execute(layoutItem));
            thread.Start();
            // Join makes sure the other thread has finished before the empty columns are checked.
            thread.Join();
            Assert.Empty(flatDataSource.Result.ColumnMembers);
            RunDispatcher();

            Assert.Equal(new[] { "GOV", "SWAP" }, flatDataSource.Result.ColumnMembers);
        }

        /// <summary>
        /// Shutdown is queued at SystemIdle, the lower of the two priorities, so Run first executes
        /// all Background work, including work queued while it runs, and then returns.
        /// </summary>
        private static void RunDispatcher()
        {
            var dispatcher = Dispatcher.CurrentDispatcher;
            dispatcher.BeginInvoke(new Action(dispatcher.InvokeShutdown), DispatcherPriority.SystemIdle);
            Dispatcher.Run();
        }
    }
}
