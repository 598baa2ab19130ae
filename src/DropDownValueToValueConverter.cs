using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Data;

namespace ReproduceInfragisticsIssue
{
    /// <summary>
    /// This class is to covert the binding form Cell to the Control XamMultiComboEditor
    /// it provides the full collection of items and see witch one matches by the full value
    /// </summary>
    class DropDownValueToValueConverter : IMultiValueConverter
    {
        /// <summary>
        /// Remembered from the last Convert so that ConvertBack can return the list to its source.
        /// </summary>
        private ObservableCollection<LevelInfoItem> allItems;

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Logic: Take the Value and transform it to the DropdownValues variable according to the model

            var model = (string)values[0];
            // Expects values[1] to be the option list or null; any other type throws
            // InvalidCastException.
            allItems = (ObservableCollection<LevelInfoItem>)values[1];


            if (allItems == null) return null;
            // Picks the first option whose Value matches the cell text; with no match the result
            // is null and nothing is selected.
            var item = allItems.FirstOrDefault(v => v.Value == model);

            // so Control can read the currect Item
            return item;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter,
            System.Globalization.CultureInfo culture)
        {
            // Logic: Set the Value and transform it from DropdownValues to the Binding variable according to the model

            var item = (LevelInfoItem)value;


            // Clearing the selection writes null back to the cell value.
            if (item == null)
            {
                return new object[] { null, allItems };
            }
            else
            {
                var model = item.Value;

                return new object[]{model ,allItems };
            }

        }
    }
}
