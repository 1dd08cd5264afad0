/*
 * Builds the Infragistics flat OLAP data source behind the bucket risk pivot grid. Create copies
 * the risk rows into an observable collection, declares four hierarchies (tenor, asset type,
 * curve, book), each with an all-members level and a leaf level, and sets tenors to sort
 * ascending. The initial view, with Risk as the measure, tenors on rows and asset types on
 * columns, is queued on the calling thread's dispatcher and applied after Create returns. Tenor
 * members sort by the date each tenor reaches from today, not by their text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using Infragistics.Olap;
using Infragistics.Olap.FlatData;
using System.Xml.Serialization;

using System.Windows.Threading;

namespace XamPivotGridXampl
{
    public class BucketRiskFlatDataSourceFactoryRealService
    {
        public static BucketRiskFlatDataSource Create()
        {
            // Yields a source with no rows but the same hierarchies and initial layout.
            return Create(Enumerable.Empty<BucketRiskDTO>());
        }

        public static BucketRiskFlatDataSource Create(IEnumerable<BucketRiskDTO> riskItems)
        {
            // The rows are copied into a new ObservableCollection, so later changes to the
            // caller's sequence do not reach the grid.
            var flatDataSource = new BucketRiskFlatDataSource
            {
                ItemsSource = new ObservableCollection<BucketRiskDTO>(riskItems),
                PreserveMembersOrder = false
            };

            var defaultSortDirection = new LevelSortDirection
            {
                SortDirection = ListSortDirection.Ascending,
                LevelUniqueName = "[Tenor].[Tenor]"
            };
            flatDataSource.LevelDefaultSortDirections.Add(defaultSortDirection);

            foreach (var hierarchyDescriptor in GetDefaultHierarchyDescriptors())
            {
                flatDataSource.AddHierarchyDescriptor(hierarchyDescriptor);
            }

            // Runs at Background priority on the dispatcher of the thread calling Create, so
            // Measures, Rows and Columns are still empty when Create returns. If that thread has
            // no running dispatcher loop, this never runs.
            Dispatcher.CurrentDispatcher.BeginInvoke(
                (Action)(() =>
                {
                    var measure = flatDataSource.Cube.Measures["Risk"];
                    var measureModel = flatDataSource.CreateMeasureViewModel(measure);
                    flatDataSource.Measures.Add(measureModel);
                    var dimension = flatDataSource.Cube.Dimensions["[Tenor]"];
                    var hierarchy = dimension.Hierarchies["[Tenor].[Tenor]"];
                    var rowFilter = flatDataSource.CreateFilterViewModel(hierarchy);
                    flatDataSource.Rows.Add(rowFilter);

                    var assetTypeDimension = flatDataSource.Cube.Dimensions["[AssetType]"];
                    var assetTypeHierarchy = assetTypeDimension.Hierarchies["[AssetType].[AssetType]"];
                    var columnFilter = flatDataSource.CreateFilterViewModel(assetTypeHierarchy);
                    flatDataSource.Columns.Add(columnFilter);

                }), DispatcherPriority.Background);

            return flatDataSource;
        }

        private static IEnumerable<HierarchyDescriptor> GetDefaultHierarchyDescriptors()
        {
            // Each hierarchy has a top level whose constant caption gathers all rows, then a leaf
            // level of the row's value. The tenor leaf also gets a numeric sort key.
            yield return new HierarchyDescriptor<BucketRiskDTO>(p => p.Tenor)
            {
                LevelDescriptors =
                {
                    CreateDescriptor(model => "Tenors", "Tenors"),
                    CreateHierarchyLevelDescriptor<BucketRiskDTO>(model => model.Tenor, model => GetTenorDate(model), "Tenor")
                }
            };

            yield return new HierarchyDescriptor<BucketRiskDTO>(model => model.AssetType)
            {
                LevelDescriptors =
                    {
                        CreateDescriptor(model => "Assets", "Assets"),
                        CreateDescriptor(model => model.AssetType, "AssetType")
                    }
            };

            yield return new HierarchyDescriptor<BucketRiskDTO>(model => model.Curve)
            {
                LevelDescriptors =
                    {
                        CreateDescriptor(model => "Curves", "Curves"), 
                        CreateDescriptor(model => model.Curve, "Curve")
                    }
            };

            yield return new HierarchyDescriptor<BucketRiskDTO>(model => model.Book)
            {
                LevelDescriptors =
                    {
                        CreateDescriptor(model => "Books", "Books"),
                        CreateDescriptor(model => model.Book, "Book")

                    }
            };
                
                
        }

        private static HierarchyLevelDescriptor CreateDescriptor(Expression<Func<BucketRiskDTO, string>> levelExpression, string levelName)
        {
            return new HierarchyLevelDescriptor(levelExpression, levelName);
        }

        /// <summary>
        /// The sort expression replaces the member text as the ordering key, letting tenors order
        /// by time instead of alphabetically.
        /// </summary>
        private static HierarchyLevelDescriptor CreateHierarchyLevelDescriptor<T>(Expression<Func<T, string>> levelExpression, 
            Expression<Func<T, double>> sortExpression,
            string levelName)
        {
            return new HierarchyLevelDescriptor(levelExpression, levelName)
            {
                OrderByKeyExpression = sortExpression
            };
        }

        /// <summary>
        /// Example: "3M" gives 90 days, so its key is the OLE Automation date of today plus 90.
        /// "1W" (7 days) then sorts before "3M" and "10Y", although text order would put "10Y"
        /// first.
        /// </summary>
        private static double GetTenorDate(BucketRiskDTO model)
        {
            var days = GetDays(model.Tenor);
            var dateTime = DateTime.Today.AddDays(days);
            return dateTime.ToOADate();
        }

        /// <summary>
        /// Months count as 30 days and years as 360, so "1Y" is 360 and "10Y" is 3600. Any tenor
        /// not listed, including null, throws ArgumentOutOfRangeException.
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

                case "6M":
                    return 180;

                case "9M":
                    return 270;

                case "1Y":
                    return 360;

                case "2Y":
                    return 720;

                case "3Y":
                    return 1080;

                case "4Y":
                    return 1440;

                case "5Y":
                    return 1800;

                case "7Y":
                    return 2520;

                case "10Y":
                    return 3600;

                case "30Y":
                    return 10800;

                case "50Y":
                    return 18000;
            }

            throw new ArgumentOutOfRangeException("tenor");
        }


    }
}
