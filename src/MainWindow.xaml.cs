/*
 * Code-behind for a grid whose columns come from the keys of its first row. Every column except
 * "Label" is edited in a multi-column combo editor. When an edit starts, a fixed six-item list is
 * loaded into the view model, and the combo editor is seeded with the cell's text as soon as it
 * loads. strCharTyped carries that text from LoadMultiColumnComboEditor to
 * XamMultiColumnComboEditor_Loaded, which then clears it. bCloseComboEditor is set when the
 * drop-down opens, and on the next close it commits the edit once. The keyboard handlers commit on
 * Return in special records and on Tab, and they discard changes on Escape.
 */
using System.Collections.ObjectModel;
using System.Dynamic;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using Infragistics.Controls.Editors;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.DataPresenter.Events;
using Utilities = Infragistics.Windows.Utilities;

namespace ReproduceInfragisticsIssue
{
    /// <summary>
    /// Base class for the view model. Each setter calls RaisePropertyChanged with its own property
    /// name.
    /// </summary>
    public class ViewModelBase : System.ComponentModel.INotifyPropertyChanged
    {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged = null;

        public void RaisePropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string property = null)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(property));
        }
    }

    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Set on edit start and consumed and reset in XamMultiColumnComboEditor_Loaded. If it is
        /// not cleared, the next edit would show stale text.
        /// </summary>
        private string strCharTyped = null;
        /// <summary>
        /// Set when the drop-down opens and cleared by the first close that follows, so that close
        /// commits the record only once.
        /// </summary>
        private bool bCloseComboEditor = false;
        public MainWindow()
        {
            InitializeComponent();
            DataContext = new MyViewModel();
        }

        /// <summary>
        /// To handle for comiting updated records
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OptionsDataGrid_OnKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // With Ctrl held, the handler does nothing and the key goes to the grid's default
            // handling.
            if (Keyboard.Modifiers.HasFlag(ModifierKeys.Control))
            {
            }
            else
            {
                var grid = sender as XamDataGrid;
                if (grid.ActiveCell != null)
                {
                    if (e.Key == Key.Return)
                    {
                        // Return commits only when the active record is a special record. For
                        // ordinary records, the grid's default Return behaviour applies.
                        if (grid.ActiveRecord.IsSpecialRecord)
                            grid.ExecuteCommand(DataPresenterCommands.EndEditModeAndCommitRecord);
                    }
                }
            }
        }

        /// <summary>
        /// Here whe create the fields for the grid based on the first option
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OptionsDataGrid_OnFieldLayoutInitialized(object sender, FieldLayoutInitializedEventArgs e)
        {
            var grid = sender as XamDataGrid;
            // The column set comes from the first item only. An empty source, or a first item that
            // is not a DynamicObject, leaves the field layout untouched.
            var first = grid.DataSource.Cast<object>().FirstOrDefault() as DynamicObject;
            if (first == null) return;

           var labels = first.GetDynamicMemberNames().ToList();
            // Attaching the edit-mode-started handler here ensures that DropdownValues is filled
            // before the combo editor in the cell loads.
            grid.AddHandler(Infragistics.Windows.DataPresenter.DataPresenterBase.EditModeStartedEvent, new System.EventHandler<EditModeStartedEventArgs>(this.LoadMultiColumnComboEditor));

            // Removes the fields the grid generated itself, so that only the fields built below
            // remain.
            e.FieldLayout.Fields.Clear();
            foreach (var label in labels)
            {
                // A key named "Selected" gets no column.
                if (label == "Selected") continue;
                var field = new Field
                {
                    Name = label,
                    Label = label,
                    BindingType = BindingType.UseAlternateBinding,
                    AlternateBinding = new Binding(string.Format("[{0}]", label.Replace("^", "^^"))) { Mode = BindingMode.TwoWay },
                    Width = new FieldLength(1, FieldLengthUnitType.Auto),
                    DataType = typeof(string)
                };


                field.Settings.LabelMinWidth = 100;
                field.Settings.CellClickAction = CellClickAction.EnterEditModeIfAllowed;



                // The "Label" column keeps the default text editor. FindResource throws if the
                // style is not found.
                if (label != "Label")
                {
                    field.EditorStyle = FindResource("MultiComboTextStyle") as Style;
              
                }


                e.FieldLayout.Fields.Add(field);
            }
        }

        private void LoadMultiColumnComboEditor(object sender, EditModeStartedEventArgs e)
        {
            // The field at index 0 gets no dropdown setup.
            if (e.Cell.Field.Index == 0) return;
            var viewModel = this.DataContext as MyViewModel;

            // With the display path set to "Value", the Tab handler below always returns early
            // during these edits.
            viewModel.DropDownDisplayMemberPath = "Value";
            // A new collection is assigned on each edit start, which raises PropertyChanged for
            // DropdownValues so that the bound converters run again.
            viewModel.DropdownValues = new ObservableCollection<LevelInfoItem>()
            {
                new LevelInfoItem(){Label = "Option 1", Value = "1"},
                new LevelInfoItem(){Label = "Option 2", Value = "2"},
                new LevelInfoItem(){Label = "Option 3", Value = "3"},
                new LevelInfoItem(){Label = "Option 4", Value = "4"},
                new LevelInfoItem(){Label = "Option 5", Value = "5"},
                new LevelInfoItem(){Label = "Option 6", Value = "6"},
            };

            // Get the character that was initially typed
            strCharTyped = strCharTyped ?? (string)e.Cell.Value;
        }

        private void XamMultiColumnComboEditor_Loaded(object sender, RoutedEventArgs e)
        {
            
            // The combo editor's inner text box is needed to set its text, caret and selection.
            Infragistics.Controls.Editors.Primitives.SpecializedTextBox textBox = Utilities.GetDescendantFromType(sender as DependencyObject, typeof(Infragistics.Controls.Editors.Primitives.SpecializedTextBox), false) as Infragistics.Controls.Editors.Primitives.SpecializedTextBox;
            XamMultiColumnComboEditor comboEditor = (XamMultiColumnComboEditor)sender;
            comboEditor.IsDropDownOpen = true;

            // For a cell holding "some value", the length is greater than 1, so the whole text is
            // set and selected. For a cell holding "3", the text becomes "3" and the caret goes
            // after it.
            if (strCharTyped == null)
            {
                // Just select all the text
                textBox.SelectAll();
            }
            else if (strCharTyped.Length > 1)
            {
                // If it isn't a character, then let's assume it's a key that changes the text.
                textBox.Text = strCharTyped;
                textBox.SelectAll();
            }
            else
            {
                //Replace the fisrt character
                textBox.Text = strCharTyped;
                // Put the cursor at the end of the text
                textBox.CaretIndex = textBox.Text.Length;
            }
            // Focus on this new TextBox
            textBox.Focus();
            // The seed text belongs to this edit only.
            strCharTyped = null;

        }

        private void XamMultiColumnComboEditor_OnSelectionChanged(object sender, Infragistics.Controls.Editors.SelectionChangedEventArgs e)
        {
            // A selection change that only removes items leaves the cell as it is.
            if (e.AddedItems.Count > 0)
            {
                var cellPresenter = Infragistics.Windows.Utilities.GetAncestorFromType(sender as DependencyObject, typeof(CellValuePresenter), false) as CellValuePresenter;

                LevelInfoItem addItem = e.AddedItems[0] as LevelInfoItem;

                // Writes the chosen item's Value, not its Label, into the record. For example,
                // picking "Option 3" stores "3".
                cellPresenter.Record.Cells[cellPresenter.Field].Value = addItem.Value;
            }
        }

        private void XamMultiColumnComboEditor_OnDropDownOpening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            XamMultiColumnComboEditor comboEditor = (XamMultiColumnComboEditor)sender;
            // Widens the list to at least 500 so that both columns fit.
            comboEditor.MinDropDownWidth = 500;

            bCloseComboEditor = true;
        }

        private void XamMultiColumnComboEditor_OnDropDownClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Commits only when an opening came first, and then clears the flag so that a repeated
            // closing event does not commit again.
            if (bCloseComboEditor)
            {
                MyDataGrid.ExecuteCommand(DataPresenterCommands.EndEditModeAndCommitRecord);
                bCloseComboEditor = false;
            }
        }

        private void XamMultiColumnComboEditor_OnPreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == Key.Tab)
            {
                var vm = (MyViewModel) DataContext;
                // Only a "Label" display path gets the custom Tab handling. Otherwise, Tab goes to
                // the default handling.
                if (vm.DropDownDisplayMemberPath != "Label")
                {
                    return;
                }

                var comboEditor = (XamMultiColumnComboEditor)sender;
                // The edit is committed before the drop-down is closed and the grid moves to the
                // next cell. e.Handled stops the combo editor from also acting on the Tab.
                MyDataGrid.ExecuteCommand(DataPresenterCommands.EndEditModeAndCommitRecord);

                e.Handled = true;
                comboEditor.IsDropDownOpen = false;
                MyDataGrid.ExecuteCommand(DataPresenterCommands.CellNextByTab);
            }
            else if (e.Key == Key.Escape)
            {
                // Escape is not marked handled, so other handlers still receive the key after the
                // changes are discarded.
                MyDataGrid.ExecuteCommand(DataPresenterCommands.EndEditModeAndDiscardChanges);
            }

        }

    }
}
