/*
 * Walks a WPF visual tree depth-first and lazily yields every descendant of the requested type,
 * each parent before its own descendants.
 */
namespace WizardApplication.Classes
{
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Media;

    public static class UIHelper
    {
        public static IEnumerable<T> FindVisualChildren<T>(DependencyObject depObj) where T : DependencyObject
        {
            if (depObj != null)
            {
                for (var i = 0; i < VisualTreeHelper.GetChildrenCount(depObj); i++)
                {
                    var child = VisualTreeHelper.GetChild(depObj, i);
                    // A matching child is yielded first and its subtree is still searched, so
                    // nested matches of the same type also come back.
                    if (child != null && child is T)
                    {
                        yield return (T)child;
                    }

                    foreach (var childOfChild in FindVisualChildren<T>(child))
                    {
                        yield return childOfChild;
                    }
                }
            }
        }
    }
}
