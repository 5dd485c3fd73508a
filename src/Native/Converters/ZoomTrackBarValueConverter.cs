/*
 * Maps a zoom value onto a track bar piecewise-linearly, so MiddleValue sits exactly at the
 * track's centre whatever its position between Minimum and Maximum; ConvertBack inverts this and
 * snaps the result to MinimumStep.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace DevExpress.Xpf.ReportDesigner.Native {
	public class ZoomTrackBarValueConverter : IValueConverter {
		public double Maximum { get; set; }
		public double Minimum { get; set; }
		public double MiddleValue { get; set; }
		public double MinimumStep { get; set; }
		/// <summary>
		/// Half the range, not the midpoint; the track centre is Minimum plus this value.
		/// </summary>
		double RealMiddleValue { get { return (Maximum - Minimum)/2; } }

		#region IValueConverter Members
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
			var val = (double)value;
			// Example with Minimum 0, Maximum 10, MiddleValue 1: zoom 1 gives 5, and zoom 5.5
			// gives (5/9)*4.5+5 = 7.5.
			return val <= MiddleValue
						? (RealMiddleValue/(MiddleValue - Minimum))*(val - Minimum) + Minimum
						: (RealMiddleValue/(Maximum - MiddleValue))*(val - MiddleValue) + RealMiddleValue + Minimum;
		}
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
			var val = (double)value;
			var resValue = val <= RealMiddleValue + Minimum
								? (val - Minimum)/(RealMiddleValue/(MiddleValue - Minimum)) + Minimum
								: (val - RealMiddleValue - Minimum)/(RealMiddleValue/(Maximum - MiddleValue)) + MiddleValue;
			// ConvertBack(7.5) gives 2.5*1.8+1 = 5.5, and with MinimumStep 0.5 it stays 5.5.
			// Math.Round rounds halves to even.
			return Math.Round(resValue/MinimumStep)*MinimumStep;
		}
		#endregion
	}
}
