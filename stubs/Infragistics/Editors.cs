// Stands in for the Infragistics WPF controls (XamMultiColumnComboEditor and its parts), which no
// registry serves: a plain stand-in that draws nothing and edits nothing; its members hold what is
// set on them.
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace Infragistics.Controls.Editors
{
    public class XamMultiColumnComboEditor : Control
    {
        public static readonly RoutedEvent DropDownOpeningEvent = EventManager.RegisterRoutedEvent(
            "DropDownOpening", RoutingStrategy.Bubble, typeof(EventHandler<CancelEventArgs>), typeof(XamMultiColumnComboEditor));

        public static readonly RoutedEvent DropDownClosingEvent = EventManager.RegisterRoutedEvent(
            "DropDownClosing", RoutingStrategy.Bubble, typeof(EventHandler<CancelEventArgs>), typeof(XamMultiColumnComboEditor));

        public static readonly RoutedEvent SelectionChangedEvent = EventManager.RegisterRoutedEvent(
            "SelectionChanged", RoutingStrategy.Bubble, typeof(EventHandler<SelectionChangedEventArgs>), typeof(XamMultiColumnComboEditor));

        public event EventHandler<CancelEventArgs> DropDownOpening
        {
            add { AddHandler(DropDownOpeningEvent, value); }
            remove { RemoveHandler(DropDownOpeningEvent, value); }
        }

        public event EventHandler<CancelEventArgs> DropDownClosing
        {
            add { AddHandler(DropDownClosingEvent, value); }
            remove { RemoveHandler(DropDownClosingEvent, value); }
        }

        public event EventHandler<SelectionChangedEventArgs> SelectionChanged
        {
            add { AddHandler(SelectionChangedEvent, value); }
            remove { RemoveHandler(SelectionChangedEvent, value); }
        }

        public bool IsDropDownOpen { get; set; }
        public double MinDropDownWidth { get; set; }
    }

    public class SelectionChangedEventArgs : EventArgs
    {
        public SelectionChangedEventArgs(IList addedItems)
        {
            AddedItems = addedItems;
        }

        public IList AddedItems { get; }
    }
}

namespace Infragistics.Controls.Editors.Primitives
{
    public class SharedComboItem : ContentControl
    {
    }

    public class SpecializedTextBox : TextBox
    {
    }
}
