// Stand-in for Infragistics.Olap (the commercial OLAP assemblies under XamPivotGrid, not served here), written from
// this project's callers: the sort direction, view models, event arguments and computed grid of a flat data source.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Infragistics.Olap.Data;

namespace Infragistics.Olap
{
    public class LevelSortDirection
    {
        public ListSortDirection SortDirection { get; set; }

        public string LevelUniqueName { get; set; }
    }

    public class ResultChangedEventArgs : EventArgs
    {
    }

    public class MeasureViewModel
    {
        public MeasureViewModel(Measure measure)
        {
            Measure = measure;
        }

        public Measure Measure { get; private set; }
    }

    public class FilterViewModel
    {
        public FilterViewModel(Hierarchy hierarchy)
        {
            Hierarchy = hierarchy;
        }

        public Hierarchy Hierarchy { get; private set; }
    }

    // The grid: the members on rows and on columns, and the measure's sum for each pair (null where no item falls).
    public class PivotResult
    {
        public PivotResult(IList<string> rowMembers, IList<string> columnMembers, decimal?[,] cells)
        {
            RowMembers = rowMembers;
            ColumnMembers = columnMembers;
            Cells = cells;
        }

        public IList<string> RowMembers { get; private set; }

        public IList<string> ColumnMembers { get; private set; }

        public decimal?[,] Cells { get; private set; }
    }
}
