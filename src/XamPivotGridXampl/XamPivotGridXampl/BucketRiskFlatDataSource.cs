/*
 * Extends the pivot grid's flat data source so it can be used through a typed interface whose
 * ResultChanged event takes plain EventArgs. Its items can also be replaced while saved
 * customizations are kept.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infragistics.Olap;
using Infragistics.Olap.FlatData;

namespace XamPivotGridXampl
{
  public class BucketRiskFlatDataSource : FlatDataSource, IFlatDataSource<BucketRiskDto>
  {
    /// <summary>
    /// Pairs each subscriber with its wrapper delegate so that removal can detach the exact wrapper
    /// that was attached to the base event.
    /// </summary>
    private readonly List<Tuple<EventHandler<EventArgs>, EventHandler<ResultChangedEventArgs>>> resultChangedHandlers =
      new List<Tuple<EventHandler<EventArgs>, EventHandler<ResultChangedEventArgs>>>();

    event EventHandler<EventArgs> IFlatDataSource<BucketRiskDto>.ResultChanged
    {
      add 
      {
        EventHandler<ResultChangedEventArgs> handler = CreateResultChangedHandler(value);
        resultChangedHandlers.Add(Tuple.Create(value, handler));
        base.ResultChanged += handler;
      }
      remove 
      {
        // Taking the last match mirrors normal delegate removal when one handler was added twice,
        // and an unknown handler is ignored.
        var entry = resultChangedHandlers.LastOrDefault(t => t.Item1 == value);
        if (entry == null)
        {
          return;
        }
        resultChangedHandlers.Remove(entry);
        base.ResultChanged -= entry.Item2;
      }
    }

    public void RefreshDataSource(IEnumerable<BucketRiskDto> dataItems)
    {
      // Customizations are captured before ItemsSource changes and reapplied afterward.
      string customizations = this.SaveCustomizations();
      ItemsSource = dataItems;
      this.LoadCustomizations(customizations);
    }

    private static EventHandler<ResultChangedEventArgs> CreateResultChangedHandler(EventHandler<EventArgs> value)
    {
      return (sender, args) => value(sender, args);
    }
  }
}
