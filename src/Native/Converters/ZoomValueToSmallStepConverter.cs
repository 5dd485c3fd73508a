/*
 * Gives the track bar's small step for the current zoom value. The step is sized so that each
 * MinimumStep on the zoom side being moved into covers an equal share of half the track. At
 * exactly MiddleValue, the "Increment" or "Decrement" parameter picks the side.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace DevExpress.Xpf.ReportDesigner.Native {
	public class ZoomValueToSmallStepConverter : IValueConverter {

		/// <summary>
		/// Overwritten on every Convert call; the fields keep only the last call's input.
		/// </summary>
		private double zoomValue;
		private string valueChangingType;

		public double Maximum { get; set; }
		public double Minimum { get; set; }
		public double MiddleValue { get; set; }
		public double MinimumStep { get; set; }

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
			zoomValue = (double)value;
			valueChangingType = (string)parameter;
			if ( (zoomValue == MiddleValue && valueChangingType == "Increment") || (zoomValue > MiddleValue) ) {
				return CalcRealStep(MiddleValue, Maximum);
			}
			if ((zoomValue == MiddleValue && valueChangingType == "Decrement") || (zoomValue < MiddleValue) ) {
				return CalcRealStep(Minimum, MiddleValue);
			}
			// Reached only when the value equals MiddleValue and the parameter is neither
			// "Increment" nor "Decrement".
			throw new NotSupportedException("Unexpected value changing type");
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
			throw new NotSupportedException();
		}

		/// <summary>
		/// Example with Minimum 0, Maximum 10, MiddleValue 1, MinimumStep 0.5: above the middle,
		/// 9/0.5 gives 18 fragments, so the step is 5/18 ≈ 0.278; below, 2 fragments give 2.5.
		/// </summary>
		private double CalcRealStep(double start, double finish) {
			var distance = finish - start;
			var  fragmentCount = System.Convert.ToInt32(distance/MinimumStep);
			var halfRange = (Maximum - Minimum)/2;
			return  halfRange/fragmentCount;
		}
	}
}
