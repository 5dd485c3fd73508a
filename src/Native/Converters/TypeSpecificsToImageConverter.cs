/*
 * Maps a FieldListNodeSpecifics value to the bitmap icon that a WPF binding shows for a field list
 * node. Every icon is loaded once from the report designer's resources into a static dictionary
 * that all converter instances share. Convert only looks up that dictionary, and the conversion
 * works in one direction only.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using DevExpress.Printing.Core;

namespace DevExpress.Xpf.ReportDesigner.Native {
	public class TypeSpecificsToImageConverter : IValueConverter {
		/// <summary>
		/// Builds a ReportDesignerResourceImageExtension for the given resource path and calls
		/// ProvideValue with no service provider. The cast throws if the extension returns anything
		/// other than a BitmapSource.
		/// </summary>
		static BitmapSource GetImageFromResource(string resourceName) {
			return (BitmapSource)new ReportDesignerResourceImageExtension() { ResourceName = resourceName}.ProvideValue(null);
		}
		/// <summary>
		/// Filled in the static initializer, so every image loads when the type is first used. If
		/// any single load throws, the type initializer fails and the converter type cannot be used
		/// at all.
		/// </summary>
		static readonly Dictionary<FieldListNodeSpecifics, BitmapSource> images = new Dictionary<FieldListNodeSpecifics, BitmapSource>() {
			{FieldListNodeSpecifics.List, GetImageFromResource("Images/FieldList/List.png") },
			{FieldListNodeSpecifics.Parameters, GetImageFromResource("Images/FieldList/Parameters.png") },
			{FieldListNodeSpecifics.Default, GetImageFromResource("Images/FieldList/Default.png") },
			{FieldListNodeSpecifics.CalcDefault, GetImageFromResource("Images/FieldList/CalcDefault.png") },

			{FieldListNodeSpecifics.None, GetImageFromResource("Images/FieldList/None.png") },
			{FieldListNodeSpecifics.ListSource, GetImageFromResource("Images/FieldList/ListSource.png") },
			{FieldListNodeSpecifics.ColumnString, GetImageFromResource("Images/FieldList/ColumnString.png") },
			{FieldListNodeSpecifics.ColumnInt, GetImageFromResource("Images/FieldList/ColumnInt.png") },
			{FieldListNodeSpecifics.ColumnFloat, GetImageFromResource("Images/FieldList/ColumnFloat.png") },
			{FieldListNodeSpecifics.ColumnDate, GetImageFromResource("Images/FieldList/ColumnDate.png") },
			{FieldListNodeSpecifics.ColumnBool, GetImageFromResource("Images/FieldList/ColumnBool.png") },
			{FieldListNodeSpecifics.ColumnArray, GetImageFromResource("Images/FieldList/ColumnArray.png") },

			{FieldListNodeSpecifics.CalcString, GetImageFromResource("Images/FieldList/CalcString.png") },
			{FieldListNodeSpecifics.CalcInt, GetImageFromResource("Images/FieldList/CalcInt.png") },
			{FieldListNodeSpecifics.CalcFloat, GetImageFromResource("Images/FieldList/CalcFloat.png") },
			{FieldListNodeSpecifics.CalcDate, GetImageFromResource("Images/FieldList/CalcDate.png") },
			{FieldListNodeSpecifics.CalcBool, GetImageFromResource("Images/FieldList/CalcBool.png") },

			{FieldListNodeSpecifics.XRCheckBox, GetImageFromResource("Images/FieldList/XRCheckBox.png") },
			{FieldListNodeSpecifics.XRLabel, GetImageFromResource("Images/FieldList/XRLabel.png") },
			{FieldListNodeSpecifics.XRLine, GetImageFromResource("Images/FieldList/XRLine.png") },
			{FieldListNodeSpecifics.XRPictureBox, GetImageFromResource("Images/FieldList/XRPictureBox.png") },
			{FieldListNodeSpecifics.XRShape, GetImageFromResource("Images/FieldList/XRShape.png") }
		};

		#region IValueConverter Members

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
			BitmapSource bitmapSource;
			// The value must be a FieldListNodeSpecifics, or the cast throws. For a value with no
			// entry, TryGetValue leaves bitmapSource null, so the binding gets null and no icon is
			// shown.
			images.TryGetValue((FieldListNodeSpecifics)value, out bitmapSource);
			return bitmapSource;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
			// Only one-way bindings are supported; a binding that writes back throws here.
			throw new NotSupportedException();
		}

		#endregion
	}
}
