/*
 * Wraps layout switching as an ICommand. Enabling follows the layout manager's CanChangeLayout
 * flag, and executing loads the chosen layout item's layout through GuiHelper, then sets the flag
 * back to true.
 */
using System;
using System.Windows.Input;

namespace XamPivotGridXampl
{
    public class BucketRiskChangeLayoutCommand : ICommand
    {
        private readonly BucketRiskLayoutManager _layoutManager;
        private readonly GuiHelper _guiHelper;

        public BucketRiskChangeLayoutCommand(BucketRiskLayoutManager layoutManager, GuiHelper guiHelper)
        {
            _layoutManager = layoutManager;
            _guiHelper = guiHelper;
        }

        public bool CanExecute(object parameter)
        {
            return _layoutManager.CanChangeLayout;
        }

        public void Execute(object parameter)
        {
            // Other parameter types are ignored. Off the dispatcher thread, both steps are queued
            // at the same priority and run in order after Execute returns.
            var layoutItem = parameter as BucketRiskLayoutItemViewModel;
            if (layoutItem != null)
            {
                _guiHelper.TryInvoke(() => _layoutManager.LoadLayoutInner(layoutItem.Layout));
                _guiHelper.TryInvoke(() => _layoutManager.CanChangeLayout = true);
            }
        }

        public event EventHandler CanExecuteChanged;
    }
}
