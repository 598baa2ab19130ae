// Stands in for the Infragistics WPF controls (XamDataGrid and its parts), which no registry
// serves: a plain stand-in that draws nothing and edits nothing; its members hold what is set on
// them, and setting DataSource raises FieldLayoutInitialized with a new FieldLayout.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using Infragistics.Windows.DataPresenter.Events;

[assembly: XmlnsDefinition("http://infragistics.com/DataPresenter", "Infragistics.Windows.DataPresenter")]

namespace Infragistics.Windows.DataPresenter
{
    public class DataPresenterBase : Control
    {
        public static readonly RoutedEvent EditModeStartedEvent = EventManager.RegisterRoutedEvent(
            "EditModeStarted", RoutingStrategy.Bubble, typeof(EventHandler<EditModeStartedEventArgs>), typeof(DataPresenterBase));

        public static readonly DependencyProperty DataSourceProperty = DependencyProperty.Register(
            "DataSource", typeof(IEnumerable), typeof(DataPresenterBase),
            new PropertyMetadata(null, (d, e) => ((DataPresenterBase)d).FieldLayoutInitialized?.Invoke(d, new FieldLayoutInitializedEventArgs(new FieldLayout()))));

        public event EventHandler<FieldLayoutInitializedEventArgs> FieldLayoutInitialized;

        public IEnumerable DataSource
        {
            get { return (IEnumerable)GetValue(DataSourceProperty); }
            set { SetValue(DataSourceProperty, value); }
        }

        public FieldSettings FieldSettings { get; set; }
        public FieldLayoutSettings FieldLayoutSettings { get; set; }
        public Cell ActiveCell { get; set; }
        public DataRecord ActiveRecord { get; set; }

        /// <summary>Routes the command to this grid; false when nothing here can execute it.</summary>
        public bool ExecuteCommand(RoutedCommand command)
        {
            // The stub asks the command itself, with this grid as target, and registers no command
            // bindings of its own, so EndEditModeAndCommitRecord, EndEditModeAndDiscardChanges and
            // CellNextByTab return false here unless other code binds them; the Infragistics grid
            // handles its own DataPresenterCommands.
            if (!command.CanExecute(null, this)) return false;
            command.Execute(null, this);
            return true;
        }
    }

    public class XamDataGrid : DataPresenterBase
    {
        public MaximumColumnWidthMode MaximumColumnWidthMode { get; set; }
    }

    public enum MaximumColumnWidthMode { Disabled }

    public enum BindingType { UseAlternateBinding }

    /// <summary>
    /// This enum holds only one value, while the Infragistics enum has more click actions.
    /// </summary>
    public enum CellClickAction { EnterEditModeIfAllowed }

    public enum FieldLengthUnitType { Auto }

    public struct FieldLength
    {
        public FieldLength(double value, FieldLengthUnitType unitType)
        {
            Value = value;
            UnitType = unitType;
        }

        public double Value { get; }
        public FieldLengthUnitType UnitType { get; }
    }

    public class FieldSettings
    {
        public FontFamily ExpressionEditorFontFamily { get; set; }
        public double LabelMinWidth { get; set; }
        public CellClickAction CellClickAction { get; set; }
    }

    public class FieldLayoutSettings
    {
        public bool AutoGenerateFields { get; set; }
    }

    public class FieldLayout
    {
        public FieldCollection Fields { get; } = new FieldCollection();
    }

    /// <summary>Keeps each field's Index at its position in the collection.</summary>
    public class FieldCollection : Collection<Field>
    {
        protected override void InsertItem(int index, Field item)
        {
            base.InsertItem(index, item);
            for (var i = index; i < Count; i++) this[i].Index = i;
        }
    }

    public class Field
    {
        public string Name { get; set; }
        public object Label { get; set; }
        public int Index { get; internal set; }
        public BindingType BindingType { get; set; }
        public BindingBase AlternateBinding { get; set; }
        public FieldLength Width { get; set; }
        public Type DataType { get; set; }
        public FieldSettings Settings { get; } = new FieldSettings();
        public Style EditorStyle { get; set; }
    }

    public class Cell
    {
        public Cell(Field field)
        {
            Field = field;
        }

        public Field Field { get; }
        public object Value { get; set; }
    }

    public class DataRecord
    {
        public bool IsSpecialRecord { get; set; }
        public CellCollection Cells { get; } = new CellCollection();
    }

    public class CellCollection
    {
        private readonly Dictionary<Field, Cell> cells = new Dictionary<Field, Cell>();

        public Cell this[Field field]
        {
            get
            {
                if (!cells.TryGetValue(field, out var cell)) cells[field] = cell = new Cell(field);
                return cell;
            }
        }
    }

    public class CellValuePresenter : Control
    {
        public DataRecord Record { get; set; }
        public Field Field { get; set; }
    }

    public static class DataPresenterCommands
    {
        public static readonly RoutedCommand EndEditModeAndCommitRecord = new RoutedCommand("EndEditModeAndCommitRecord", typeof(DataPresenterCommands));
        public static readonly RoutedCommand EndEditModeAndDiscardChanges = new RoutedCommand("EndEditModeAndDiscardChanges", typeof(DataPresenterCommands));
        public static readonly RoutedCommand CellNextByTab = new RoutedCommand("CellNextByTab", typeof(DataPresenterCommands));
    }
}

namespace Infragistics.Windows.DataPresenter.Events
{
    public class FieldLayoutInitializedEventArgs : EventArgs
    {
        public FieldLayoutInitializedEventArgs(FieldLayout fieldLayout)
        {
            FieldLayout = fieldLayout;
        }

        public FieldLayout FieldLayout { get; }
    }

    public class EditModeStartedEventArgs : RoutedEventArgs
    {
        public EditModeStartedEventArgs(Cell cell) : base(DataPresenterBase.EditModeStartedEvent)
        {
            Cell = cell;
        }

        public Cell Cell { get; }
    }
}
