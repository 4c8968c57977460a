/*
 * Wraps a bound list in a new ListCollectionView sorted ascending by the property named in the
 * converter parameter; converting back always yields null.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace TreeViewPerformance.Converters
{
    [ValueConversionAttribute(typeof(IList), typeof(IEnumerable))]
    public class CollectionViewFactoryConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            IList list = value as IList;
            ListCollectionView defaultView = new ListCollectionView(list);
            // The parameter must be non-null, since ToString is called on it, and its text is used
            // as the sort property name.
            defaultView.SortDescriptions.Add(new SortDescription(parameter.ToString(), ListSortDirection.Ascending));

            return defaultView;
        }

        public object ConvertBack(object value, Type targetType, object parameter,
            CultureInfo culture)
        {
            return null;
        }
    }
}
