// Stand-in for Infragistics.Olap.FlatData (commercial, not served here), written from this project's callers:
// a flat data source builds its cube from the items' type and the hierarchy descriptors, and computes the grid
// of the hierarchies on rows and columns with the sums of the first measure whenever the items, rows, columns
// or measures change.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using Infragistics.Olap.Data;

namespace Infragistics.Olap.FlatData
{
    public class HierarchyDescriptor
    {
        protected HierarchyDescriptor(string name)
        {
            Name = name;
            LevelDescriptors = new List<HierarchyLevelDescriptor>();
        }

        public string Name { get; private set; }

        public IList<HierarchyLevelDescriptor> LevelDescriptors { get; private set; }
    }

    public class HierarchyDescriptor<T> : HierarchyDescriptor
    {
        public HierarchyDescriptor(Expression<Func<T, string>> hierarchy)
            : base(((MemberExpression)hierarchy.Body).Member.Name)
        {
        }
    }

    public class HierarchyLevelDescriptor
    {
        public HierarchyLevelDescriptor(LambdaExpression levelExpression, string levelName)
        {
            LevelExpression = levelExpression;
            LevelName = levelName;
        }

        public LambdaExpression LevelExpression { get; private set; }

        public string LevelName { get; private set; }

        public LambdaExpression OrderByKeyExpression { get; set; }
    }

    public class FlatDataSource
    {
        private readonly List<HierarchyDescriptor> _hierarchyDescriptors = new List<HierarchyDescriptor>();
        private IEnumerable _itemsSource;
        private Cube _cube;

        public FlatDataSource()
        {
            LevelDefaultSortDirections = new List<LevelSortDirection>();
            Measures = new ObservableCollection<MeasureViewModel>();
            Rows = new ObservableCollection<FilterViewModel>();
            Columns = new ObservableCollection<FilterViewModel>();
            Measures.CollectionChanged += (sender, args) => UpdateResult();
            Rows.CollectionChanged += (sender, args) => UpdateResult();
            Columns.CollectionChanged += (sender, args) => UpdateResult();
        }

        public event EventHandler<ResultChangedEventArgs> ResultChanged;

        public IEnumerable ItemsSource
        {
            get { return _itemsSource; }
            set
            {
                _itemsSource = value;
                _cube = null;
                UpdateResult();
            }
        }

        public bool PreserveMembersOrder { get; set; }

        public IList<LevelSortDirection> LevelDefaultSortDirections { get; private set; }

        public ObservableCollection<MeasureViewModel> Measures { get; private set; }

        public ObservableCollection<FilterViewModel> Rows { get; private set; }

        public ObservableCollection<FilterViewModel> Columns { get; private set; }

        public PivotResult Result { get; private set; }

        public Cube Cube
        {
            get { return _cube ?? (_cube = CreateCube()); }
        }

        public void AddHierarchyDescriptor(HierarchyDescriptor hierarchyDescriptor)
        {
            _hierarchyDescriptors.Add(hierarchyDescriptor);
            _cube = null;
        }

        public MeasureViewModel CreateMeasureViewModel(Measure measure)
        {
            return new MeasureViewModel(measure);
        }

        public FilterViewModel CreateFilterViewModel(Hierarchy hierarchy)
        {
            return new FilterViewModel(hierarchy);
        }

        // One line each for the hierarchies on rows, those on columns and the measures.
        public string SaveCustomizations()
        {
            return string.Join("\n",
                string.Join(";", Rows.Select(f => f.Hierarchy.UniqueName)),
                string.Join(";", Columns.Select(f => f.Hierarchy.UniqueName)),
                string.Join(";", Measures.Select(m => m.Measure.Property.Name)));
        }

        public void LoadCustomizations(string customizations)
        {
            var lines = customizations.Split('\n');
            var hierarchies = Cube.Dimensions.Values.SelectMany(d => d.Hierarchies.Values).ToDictionary(h => h.UniqueName);
            Load(Rows, lines[0], name => CreateFilterViewModel(hierarchies[name]));
            Load(Columns, lines[1], name => CreateFilterViewModel(hierarchies[name]));
            Load(Measures, lines[2], name => CreateMeasureViewModel(Cube.Measures[name]));
        }

        private static void Load<T>(Collection<T> collection, string names, Func<string, T> create)
        {
            collection.Clear();
            foreach (var name in names.Split(';', StringSplitOptions.RemoveEmptyEntries))
            {
                collection.Add(create(name));
            }
        }

        private Cube CreateCube()
        {
            var itemType = (ItemsSource == null ? Type.EmptyTypes : ItemsSource.GetType().GetInterfaces())
                .Where(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>))
                .Select(i => i.GetGenericArguments()[0])
                .FirstOrDefault() ?? typeof(object);
            var measures = itemType.GetProperties()
                .Where(p => Type.GetTypeCode(p.PropertyType) >= TypeCode.SByte && Type.GetTypeCode(p.PropertyType) <= TypeCode.Decimal)
                .ToDictionary(p => p.Name, p => new Measure(p));
            var dimensions = _hierarchyDescriptors.ToDictionary(d => "[" + d.Name + "]", d => new Dimension(new Hierarchy(d)));
            return new Cube(measures, dimensions);
        }

        private void UpdateResult()
        {
            var items = ItemsSource == null ? new List<object>() : ItemsSource.Cast<object>().ToList();
            string[] rowCaptions, columnCaptions;
            var rows = GetMembers(Rows, items, out rowCaptions);
            var columns = GetMembers(Columns, items, out columnCaptions);
            var cells = new decimal?[rows.Count, columns.Count];
            // This stub sums only the first measure into one cell per row and column pair, while
            // the pivot grid shows a cell for each measure.
            for (var i = 0; i < items.Count && Measures.Count > 0; i++)
            {
                var row = rows.IndexOf(rowCaptions[i]);
                var column = columns.IndexOf(columnCaptions[i]);
                if (row >= 0 && column >= 0)
                {
                    cells[row, column] = (cells[row, column] ?? 0) + Convert.ToDecimal(Measures[0].Measure.Property.GetValue(items[i]));
                }
            }
            Result = new PivotResult(rows, columns, cells);
            if (ResultChanged != null)
            {
                ResultChanged(this, new ResultChangedEventArgs());
            }
        }

        // The members of the last level of the axis' first hierarchy, in order, and the member of each item.
        private List<string> GetMembers(IList<FilterViewModel> axis, List<object> items, out string[] captions)
        {
            captions = new string[items.Count];
            if (axis.Count == 0)
            {
                return new List<string>();
            }
            // This stub reads only the first hierarchy on an axis and lists the members of its
            // last level at once, while the pivot grid lets several hierarchies share an axis and
            // starts each at its root member.
            var hierarchy = axis[0].Hierarchy.Descriptor;
            var level = hierarchy.LevelDescriptors.Last();
            var caption = Compile(level.LevelExpression);
            captions = items.Select(item => Convert.ToString(caption(item))).ToArray();
            var sort = LevelDefaultSortDirections.FirstOrDefault(s => s.LevelUniqueName == "[" + hierarchy.Name + "].[" + level.LevelName + "]");
            var key = sort == null || level.OrderByKeyExpression == null ? caption : Compile(level.OrderByKeyExpression);
            var members = items.Zip(captions, (item, name) => new { Item = item, Name = name }).GroupBy(m => m.Name).Select(g => g.First());
            if (sort != null && sort.SortDirection == ListSortDirection.Descending)
            {
                members = members.OrderByDescending(m => key(m.Item), Comparer<object>.Default);
            }
            else if (sort != null || !PreserveMembersOrder)
            {
                members = members.OrderBy(m => key(m.Item), Comparer<object>.Default);
            }
            return members.Select(m => m.Name).ToList();
        }

        private static Func<object, object> Compile(LambdaExpression expression)
        {
            var item = Expression.Parameter(typeof(object), "item");
            var value = Expression.Invoke(expression, Expression.Convert(item, expression.Parameters[0].Type));
            return Expression.Lambda<Func<object, object>>(Expression.Convert(value, typeof(object)), item).Compile();
        }
    }
}
