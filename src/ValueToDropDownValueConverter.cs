/*
 * A multi-value converter between a cell's string and the matching LevelInfoItem. Convert looks up
 * the item whose Value equals the string, and ConvertBack returns that item's Value.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Data;

namespace ReproduceInfragisticsIssue
{
    class ValueToDropDownValueConverter : IMultiValueConverter
    {
        private ObservableCollection<LevelInfoItem> allItems;

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Logic: Take the Value and transform it to the DropdownValues variable according to the model

            var model = (string)values[0];
            // When the second binding value is a string rather than a list, the cell string passes
            // through unchanged.
            if (values[1] is string) return model;
            allItems = (ObservableCollection<LevelInfoItem>)values[1];

            if (allItems == null) return model;
            // Returns null when no Value matches. SingleOrDefault throws if two items share the
            // same Value.
            return allItems.SingleOrDefault(v => v.Value == model);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter,
            System.Globalization.CultureInfo culture)
        {
            var item = (LevelInfoItem)value;

            
            // ConvertBack reuses the list kept by the last Convert call. A null item maps to a
            // null cell value.
            if (item == null) return new object[] {null, allItems };
            
            return new object[]{item.Value, allItems };

        }
    }
}
