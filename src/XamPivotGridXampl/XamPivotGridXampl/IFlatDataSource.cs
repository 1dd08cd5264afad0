/*
 * Lets callers reload items of type T and hear of new results.
 */
using System;
using System.Collections.Generic;

namespace XamPivotGridXampl
{
  public interface IFlatDataSource<T>
  {
    event EventHandler<EventArgs> ResultChanged;

    void RefreshDataSource(IEnumerable<T> dataItems);
  }
}
