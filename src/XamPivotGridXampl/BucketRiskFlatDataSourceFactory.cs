/*
 * Builds a pivot-grid flat data source over bucket risk records. The records are wrapped in an
 * observable collection, the Tenor level gets a default ascending sort, and four two-level
 * hierarchies are registered: Tenor, AssetType, Curve and Book. Each hierarchy has a constant top
 * level and a per-record leaf level. A callback queued on the dispatcher then adds the Risk
 * measure, puts Tenor on rows and puts AssetType on columns. Tenor members are ordered by a date
 * derived from the tenor string rather than by the text itself.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Threading;
using Infragistics.Olap;
using Infragistics.Olap.FlatData;
using System.Collections.ObjectModel;
using Infragistics.Olap.Data;
using System.Linq.Expressions;

namespace XamPivotGridXampl
{
    public class BucketRiskFlatDataSourceFactory
    {
        public static BucketRiskFlatDataSource Create()
        {
            // Overload that feeds every item returned by BucketRiskDtoFactory.CreateAll into the
            // main Create.
            return Create(BucketRiskDtoFactory.CreateAll());
        }

        public static BucketRiskFlatDataSource Create(IEnumerable<BucketRiskDto> riskItems)
        {
            BucketRiskFlatDataSource flatDataSource = new BucketRiskFlatDataSource
                                                          {
                                                              ItemsSource = new ObservableCollection<BucketRiskDto>(riskItems),
                                                              PreserveMembersOrder = false
                                                          };

            // Ascending here works together with the numeric order key set on the Tenor leaf level
            // in GetDefaultHierarchyDescriptors, so shorter tenors come first.
            flatDataSource.LevelDefaultSortDirections.Add(new LevelSortDirection()
            {
                SortDirection = ListSortDirection.Ascending,
                LevelUniqueName = "[Tenor].[Tenor]"
            });

            foreach (var hierarchyDescriptor in GetDefaultHierarchyDescriptors())
            {
                flatDataSource.AddHierarchyDescriptor( hierarchyDescriptor );
            }

            // BeginInvoke only queues this work at Background priority on the calling thread's
            // dispatcher. Create therefore returns while Measures, Rows and Columns are still
            // empty, and they fill in only once that dispatcher processes its queue.
            Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() =>
            {
                var measure = flatDataSource.Cube.Measures["Risk"];
                var measureModel = flatDataSource.CreateMeasureViewModel(measure);
                flatDataSource.Measures.Add(measureModel);

                var innerFilterDimension = flatDataSource.Cube.Dimensions["[Tenor]"];
                var tenorHierarchy = innerFilterDimension.Hierarchies["[Tenor].[Tenor]"];
                var tenorFilter = flatDataSource.CreateFilterViewModel(tenorHierarchy);
                flatDataSource.Rows.Add(tenorFilter);

                var outerFilterDimension = flatDataSource.Cube.Dimensions["[AssetType]"];
                var assetHierarchy = outerFilterDimension.Hierarchies["[AssetType].[AssetType]"];
                var assetTypeFilter = flatDataSource.CreateFilterViewModel(assetHierarchy);
                flatDataSource.Columns.Add(assetTypeFilter);

            }), DispatcherPriority.Background);

            return flatDataSource;
        }

        /// <summary>
        /// This is an iterator, so each descriptor is built only as the foreach loop in Create asks
        /// for the next one. Every hierarchy follows the same pattern: a constant-string top level
        /// that groups all members under one node, then a leaf level read from the record.
        /// </summary>
        private static IEnumerable<HierarchyDescriptor> GetDefaultHierarchyDescriptors()
        {
            // Tenor hierarchy
            var tenorDescriptor = new HierarchyDescriptor<BucketRiskDto>(p => p.Tenor);
            tenorDescriptor.LevelDescriptors.Add(CreateDescriptor(model => "Tenors", "Tenors"));
            // Leaf members are ordered by the key from GetTenorDate, not by their string. For
            // example, 2D, 1W, 3M, 1Y, 5Y keep that order, whereas plain text sorting would give
            // 1W, 1Y, 2D, 3M, 5Y.
            tenorDescriptor.LevelDescriptors.Add(CreateHierarchyLevelDescriptor<BucketRiskDto>(model => model.Tenor,
                                                                                               model => GetTenorDate(model),
                                                                                               "Tenor"));
            yield return tenorDescriptor;

            // AssetType hierarchy
            var assetTypeDescriptor = new HierarchyDescriptor<BucketRiskDto>(model => model.AssetType);
            assetTypeDescriptor.LevelDescriptors.Add(CreateDescriptor(model => "Assets", "Assets"));
            assetTypeDescriptor.LevelDescriptors.Add(CreateDescriptor(model => model.AssetType, "AssetType"));
            yield return assetTypeDescriptor;

            // Curve hierarchy
            var curveDescriptor = new HierarchyDescriptor<BucketRiskDto>(model => model.Curve);
            curveDescriptor.LevelDescriptors.Add(CreateDescriptor(model => "Curves", "Curves"));
            curveDescriptor.LevelDescriptors.Add(CreateDescriptor(model => model.Curve, "Curve"));
            yield return curveDescriptor;

            // Book hierarchy
            var bookDescriptor = new HierarchyDescriptor<BucketRiskDto>(model => model.Book);
            bookDescriptor.LevelDescriptors.Add(CreateDescriptor(model => "Books", "Books"));
            bookDescriptor.LevelDescriptors.Add(CreateDescriptor(model => model.Book, "Book"));
            yield return bookDescriptor;
        }

        private static HierarchyLevelDescriptor CreateDescriptor(Expression<Func<BucketRiskDto, string>> levelExpression, string levelName)
        {
            return new HierarchyLevelDescriptor(levelExpression, levelName);
        }

        /// <summary>
        /// Same as CreateDescriptor, but generic over the record type, and it also sets
        /// OrderByKeyExpression so members sort by the numeric key.
        /// </summary>
        private static HierarchyLevelDescriptor CreateHierarchyLevelDescriptor<T>(Expression<Func<T, string>> levelExpression, Expression<Func<T, double>> sortExpression, string levelName)
        {
            return new HierarchyLevelDescriptor(levelExpression, levelName)
            {
                OrderByKeyExpression = sortExpression
            };
        }

        /// <summary>
        /// Every tenor is offset from the same date, today, so the resulting ordering depends only
        /// on the day counts from GetDays. For example, 1W gives the OLE Automation date of today
        /// plus 7 days.
        /// </summary>
        private static double GetTenorDate(BucketRiskDto model)
        {
            var date = DateTime.Today.AddDays(GetDays(model.Tenor));
            return date.ToOADate();
        }

        /// <summary>
        /// Months count as 30 days and years as 360: 3M is 90 days, and 5Y is 5 × 360 = 1800.
        /// </summary>
        private static double GetDays(string tenor)
        {
            switch (tenor)
            {
                case "2D":
                    return 2;
                case "1W":
                    return 7;
                case "3M":
                    return 90;
                case "1Y":
                    return 360;
                case "5Y":
                    return 1800;
            }

            // Any other string, including null, lands here. The exception surfaces wherever the
            // Tenor order key gets evaluated.
            throw new ArgumentOutOfRangeException("tenor", tenor, "Unknown tenor.");
        }
    }
}
