// Stands in for the Infragistics WPF controls' tree helpers, which no registry serves: walks the
// visual tree for real.
using System;
using System.Windows;
using System.Windows.Media;

namespace Infragistics.Windows
{
    public static class Utilities
    {
        /// <summary>
        /// The first element below start, depth first, of the given type, or of a type derived
        /// from it when allowDerived is true; null when there is none.
        /// </summary>
        public static DependencyObject GetDescendantFromType(DependencyObject start, Type type, bool allowDerived)
        {
            if (start == null) return null;
            for (var i = 0; i < VisualTreeHelper.GetChildrenCount(start); i++)
            {
                var child = VisualTreeHelper.GetChild(start, i);
                var found = Matches(child, type, allowDerived) ? child : GetDescendantFromType(child, type, allowDerived);
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>The nearest element above start of the given type; null when there is none.</summary>
        public static DependencyObject GetAncestorFromType(DependencyObject start, Type type, bool allowDerived)
        {
            for (var parent = start == null ? null : VisualTreeHelper.GetParent(start); parent != null; parent = VisualTreeHelper.GetParent(parent))
            {
                if (Matches(parent, type, allowDerived)) return parent;
            }
            return null;
        }

        private static bool Matches(DependencyObject element, Type type, bool allowDerived)
        {
            return allowDerived ? type.IsInstanceOfType(element) : element.GetType() == type;
        }
    }
}
