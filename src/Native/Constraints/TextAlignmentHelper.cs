/*
 * Converts alignment values between three enums: the WPF TextAlignment, the WPF
 * HorizontalAlignment and the printing TextAlignment, which also carries a vertical position. Each
 * method is a plain switch over named enum members, and every value outside those members falls to
 * a default branch that throws ArgumentException. The WPF-to-WPF pair are exact inverses of each
 * other. The printing pair are not: converting to printing always picks the Middle row, and
 * converting back drops the vertical part.
 */
using System;
using System.Windows;
using DevExpress.XtraReports.Native;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Design;
using DevExpress.XtraPrinting.Native;
using System.Windows.Controls;
using DevExpress.Utils;
using DevExpress.Xpf.ReportDesigner.Services;
using TextAlignment = System.Windows.TextAlignment;
using HorizontalAlignment = System.Windows.HorizontalAlignment;

namespace DevExpress.Xpf.ReportDesigner.Native
{
	public class TextAlignmentHelper
	{
		#region Convert
		/// <summary>
		/// Justify has no HorizontalAlignment counterpart, so it becomes Stretch;
		/// MapHorizontalAlignmentToTextAlignment turns Stretch back into Justify, so a round trip
		/// returns the starting value for all four cases.
		/// </summary>
		public static HorizontalAlignment MapTextAlignmentToHorizontalAlignment(TextAlignment textAlignment)
		{
			switch (textAlignment)
			{
				case TextAlignment.Center:
					return HorizontalAlignment.Center;
				case TextAlignment.Justify:
					return HorizontalAlignment.Stretch;
				case TextAlignment.Left:
					return HorizontalAlignment.Left;
				case TextAlignment.Right:
					return HorizontalAlignment.Right;
				default:
					throw new ArgumentException("textAlignment");
			}
		}

		public static TextAlignment MapHorizontalAlignmentToTextAlignment(HorizontalAlignment horzAlignment)
		{
			switch(horzAlignment)
			{
				case HorizontalAlignment.Center:
					return TextAlignment.Center;
				case HorizontalAlignment.Left:
					return TextAlignment.Left;
				case HorizontalAlignment.Right:
					return TextAlignment.Right;
				case HorizontalAlignment.Stretch:
					return TextAlignment.Justify;
				default:
					throw new ArgumentException("horzAlignment");
			}
		}

		/// <summary>
		/// The result always lies in the Middle row of the printing alignment grid, so Left becomes
		/// MiddleLeft and Justify becomes MiddleJustify.
		/// </summary>
		public static DevExpress.XtraPrinting.TextAlignment MapTextAlignmentToPrintingTextAlignment(TextAlignment textAlignment)
		{
			switch (textAlignment)
			{
				case TextAlignment.Center:
					return DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
				case TextAlignment.Justify:
					return DevExpress.XtraPrinting.TextAlignment.MiddleJustify;
				case TextAlignment.Left:
					return DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
				case TextAlignment.Right:
					return DevExpress.XtraPrinting.TextAlignment.MiddleRight;
				default:
					throw new ArgumentException();
			}
		}

		/// <summary>
		/// Keeps only the horizontal part, so TopLeft, MiddleLeft and BottomLeft all give Left. As
		/// a trace, TopRight gives Right, and passing that to
		/// MapTextAlignmentToPrintingTextAlignment gives MiddleRight, so the vertical position does
		/// not survive a round trip.
		/// </summary>
		public static TextAlignment MapPrintingTextAlignmentToTextAlignment(DevExpress.XtraPrinting.TextAlignment printAlignment)
		{
			switch (printAlignment)
			{
				case DevExpress.XtraPrinting.TextAlignment.BottomCenter:
				case DevExpress.XtraPrinting.TextAlignment.MiddleCenter:
				case DevExpress.XtraPrinting.TextAlignment.TopCenter:
					return TextAlignment.Center;

				case DevExpress.XtraPrinting.TextAlignment.BottomJustify:
				case DevExpress.XtraPrinting.TextAlignment.MiddleJustify:
				case DevExpress.XtraPrinting.TextAlignment.TopJustify:
					return TextAlignment.Justify;

				case DevExpress.XtraPrinting.TextAlignment.BottomLeft:
				case DevExpress.XtraPrinting.TextAlignment.MiddleLeft:
				case DevExpress.XtraPrinting.TextAlignment.TopLeft:
					return TextAlignment.Left;

				case DevExpress.XtraPrinting.TextAlignment.BottomRight:
				case DevExpress.XtraPrinting.TextAlignment.MiddleRight:
				case DevExpress.XtraPrinting.TextAlignment.TopRight:
					return TextAlignment.Right;

				default:
					throw new ArgumentException("printAlignment");
			}
		}
		#endregion
	}
}
