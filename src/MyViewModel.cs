/*
 * Supplies the grid rows and the dropdown state. The constructor builds ten
 * BindableDynamicDictionary rows. MainWindow's edit-start handler later fills DropdownValues and
 * DropDownDisplayMemberPath. LevelInfoItem pairs the Label text with the Value string that is
 * written back into a cell.
 */
using System.Collections.ObjectModel;

namespace ReproduceInfragisticsIssue
{
    class MyViewModel : ViewModelBase
    {
        private ObservableCollection<BindableDynamicDictionary> options = new ObservableCollection<BindableDynamicDictionary>();
        /// <summary>
        /// Stays null until the first edit starts in a combo column.
        /// </summary>
        private ObservableCollection<LevelInfoItem> dropdownvalues = null;
        private string dropdowndisplaymemberpath = null;

        public MyViewModel()
        {
            BindableDynamicDictionary item = null;
            // Row o gets Label "row o+1", so o = 0 gives "row 1" and o = 9 gives "row 10".
            for (var o = 0; o < 10; o++)
            {
                item = new BindableDynamicDictionary();
                item["Label"] = $"row {o + 1}";
                for (var x = 0; x < 5; x++)
                {
                    // Each row gets the keys "Att 1" to "Att 5", all set to the same text. Those
                    // keys, together with "Label", become the grid's columns.
                    item[$"Att {x + 1}"] = "some value";
                }
                Options.Add(item);
            }
        }

        public ObservableCollection<BindableDynamicDictionary> Options
        {
            get { return options; }
            // Replacing the whole collection raises PropertyChanged for Options so that bindings
            // pick up the new list.
            set
            {
                options = value;
                RaisePropertyChanged("Options");
            }
        }

        public ObservableCollection<LevelInfoItem> DropdownValues
        {
            get { return dropdownvalues; }
            set
            {
                dropdownvalues = value;
                RaisePropertyChanged("DropdownValues");
            }
        }

        public string DropDownDisplayMemberPath
        {
            get { return dropdowndisplaymemberpath; }
            set
            {
                dropdowndisplaymemberpath = value;
                RaisePropertyChanged("DropDownDisplayMemberPath");
            }
        }

    }


    public class LevelInfoItem
    {
        public string Label { get; set; }
        public string Value { get; set; }
    }
}
