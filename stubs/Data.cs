// Stand-in for Infragistics.Olap.Data (commercial, not served here), written from this project's callers:
// the cube that a flat data source builds, with a measure per numeric property and a dimension per hierarchy descriptor.
using System.Collections.Generic;
using System.Reflection;
using Infragistics.Olap.FlatData;

namespace Infragistics.Olap.Data
{
    public class Cube
    {
        public Cube(Dictionary<string, Measure> measures, Dictionary<string, Dimension> dimensions)
        {
            Measures = measures;
            Dimensions = dimensions;
        }

        public Dictionary<string, Measure> Measures { get; private set; }

        public Dictionary<string, Dimension> Dimensions { get; private set; }
    }

    public class Measure
    {
        public Measure(PropertyInfo property)
        {
            Property = property;
        }

        public PropertyInfo Property { get; private set; }
    }

    public class Dimension
    {
        public Dimension(Hierarchy hierarchy)
        {
            Hierarchies = new Dictionary<string, Hierarchy> { { hierarchy.UniqueName, hierarchy } };
        }

        public Dictionary<string, Hierarchy> Hierarchies { get; private set; }
    }

    public class Hierarchy
    {
        public Hierarchy(HierarchyDescriptor descriptor)
        {
            Descriptor = descriptor;
        }

        public HierarchyDescriptor Descriptor { get; private set; }

        public string UniqueName
        {
            get { return "[" + Descriptor.Name + "].[" + Descriptor.Name + "]"; }
        }
    }
}
