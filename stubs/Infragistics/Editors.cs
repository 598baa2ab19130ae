// Stands in for the Infragistics WPF controls (XamMultiColumnComboEditor, XamTextEditor and their
// parts), which no registry serves: a plain stand-in that draws nothing and edits nothing; its
// members hold what is set on them.
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://infragistics.com/Editors", "Infragistics.Windows.Editors")]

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

        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register(
            "ItemsSource", typeof(IEnumerable), typeof(XamMultiColumnComboEditor));

        public static readonly DependencyProperty DisplayMemberPathProperty = DependencyProperty.Register(
            "DisplayMemberPath", typeof(string), typeof(XamMultiColumnComboEditor));

        public static readonly DependencyProperty SelectedItemProperty = DependencyProperty.Register(
            "SelectedItem", typeof(object), typeof(XamMultiColumnComboEditor));

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public string DisplayMemberPath
        {
            get { return (string)GetValue(DisplayMemberPathProperty); }
            set { SetValue(DisplayMemberPathProperty, value); }
        }

        public object SelectedItem
        {
            get { return GetValue(SelectedItemProperty); }
            // Setting SelectedItem here raises no SelectionChanged, and setting it in the
            // Infragistics editor does. The routed events above fire only when other code raises
            // them itself.
            set { SetValue(SelectedItemProperty, value); }
        }

        /// <summary>
        /// This is a plain property. Setting it to true shows no list and raises no
        /// DropDownOpening, unlike Infragistics, where it opens the drop-down.
        /// </summary>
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

namespace Infragistics.Windows.Editors
{
    public class ValueEditor : Control
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            "Value", typeof(object), typeof(ValueEditor));

        public static readonly DependencyProperty EditTemplateProperty = DependencyProperty.Register(
            "EditTemplate", typeof(ControlTemplate), typeof(ValueEditor));

        public object Value
        {
            get { return GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public ControlTemplate EditTemplate
        {
            get { return (ControlTemplate)GetValue(EditTemplateProperty); }
            set { SetValue(EditTemplateProperty, value); }
        }
    }

    public class XamTextEditor : ValueEditor
    {
        public static readonly DependencyProperty TextAlignmentProperty = DependencyProperty.Register(
            "TextAlignment", typeof(TextAlignment), typeof(XamTextEditor));

        public TextAlignment TextAlignment
        {
            get { return (TextAlignment)GetValue(TextAlignmentProperty); }
            set { SetValue(TextAlignmentProperty, value); }
        }
    }
}
