/*
 * View model for the shape editor of one report control. The constructor reads the control's
 * current shape characteristics into bindable properties. Each property setter raises
 * PropertyChanged only when its value actually changes. ApplyCommand sends every value together to
 * the change service, identified by the element's design name, and then commits. The static
 * Min/Max/Step properties expose bounds and increments for editors, but none of the setters here
 * check or clamp values against them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows.Input;
using System.Windows.Media;
using DevExpress.Data.Utils;
using DevExpress.Utils;
using DevExpress.XtraReports.Native.ServiceModel.DataContracts;
using DevExpress.XtraReports.ServiceModel.DataContracts;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Core.Commands;
using Expression = System.Linq.Expressions.Expression;

namespace DevExpress.Xpf.ReportDesigner.Native
{
	public class ShapeControlEditorViewModel : INotifyPropertyChanged
	{
		/// <summary>
		/// Wraps Apply; it is exposed to the view as the ICommand ApplyCommand.
		/// </summary>
		private readonly DelegateCommand<object> applyCommand;

		readonly EditorServices services;
		readonly System.Windows.FrameworkElement target;
		readonly IDictionary<string, object> customProperties;
		private ShapeKind shapeType;
		private System.Windows.Media.Color fillColor;
		private int angle;
		private bool isStretchShape;
		private int lineWidth;
		private int fillet;
		private int starPointCount;
		private int numberOfSides;

		public static int MaxAngle { get { return 360; } }
		public static int MinAngle { get { return 0; } }
		public static int MinWidth { get { return 0; } }
		public static int MaxWidth { get { return 9999; } }
		public static int MaxFillet { get { return 100; } }
		public static int MinFillet { get { return 0; } }
		public static int MaxCorners { get { return 9; } }
		public static int MinCorners { get { return 3; } }
		public static int FilletLargeStep { get { return 20; } }
		public static int FilletSmallStep { get { return 5; } }
		public static int CornersLargeStep { get { return 3; } }
		public static int CornersSmallStep { get { return 1; } }

		/// <summary>
		/// All values of ShapeKind, listed for a shape picker.
		/// </summary>
		public static Array ShapeTypes { get { return EnumExtensions.GetValues(typeof(ShapeKind)); } }
		public ICommand ApplyCommand { get { return applyCommand; } }
		/// <summary>
		/// False for Line, Brace, Bracket and Ellipse, and true for every other kind. Because the
		/// value is derived from ShapeType, the ShapeType setter raises a change for it as well.
		/// </summary>
		public bool IsFillet
		{
			get
			{
				return ShapeType != ShapeKind.Line && 
					ShapeType != ShapeKind.Brace && 
					ShapeType != ShapeKind.Bracket && 
					ShapeType != ShapeKind.Ellipse;
			}
		}

		public bool IsStretchShape
		{
			get { return isStretchShape; }
			set
			{
				if(isStretchShape == value)
					return;
				isStretchShape = value;
				RaisePropertyChanged(() => IsStretchShape);
			}
		}

		public ShapeKind ShapeType
		{
			get { return shapeType; }
			set
			{
				if(shapeType == value)
					return;
				shapeType = value;
				RaisePropertyChanged(() => ShapeType);
				// Bindings on IsFillet would become stale without this second notification,
				// because IsFillet has no setter of its own.
				RaisePropertyChanged(() => IsFillet);
			}
		}
		public Color FillColor
		{
			get { return fillColor; }
			set
			{
				if(fillColor == value)
					return;
				fillColor = value;
				RaisePropertyChanged(() => FillColor);
			}
		}
		public int Angle
		{
			get { return angle; }
			set
			{
				if(angle == value)
					return;
				angle = value;
				RaisePropertyChanged(() => Angle);
			}
		}
		public int LineWidth
		{
			get { return lineWidth; }
			set
			{
				if(lineWidth == value)
					return;
				lineWidth = value;
				RaisePropertyChanged(() => LineWidth);
			}
		}
		public int Fillet
		{
			get { return fillet; }
			set
			{
				if(fillet == value)
					return;
				fillet = value;
				RaisePropertyChanged(() => Fillet);
			}
		}
		public int StarPointCount
		{
			get { return starPointCount; ; }
			set
			{
				if(starPointCount == value)
					return;
				starPointCount = value;
				RaisePropertyChanged(()=>StarPointCount);
			}
		}
		public int NumberOfSides
		{
			get { return numberOfSides; }
			set
			{
				if(numberOfSides == value)
					return;
				numberOfSides = value;
				RaisePropertyChanged(()=>NumberOfSides);
			}
		}


		/// <summary>
		/// All three arguments are required. Values are assigned through the properties rather than
		/// the fields, so each assignment that differs from a field's default raises
		/// PropertyChanged.
		/// </summary>
		public ShapeControlEditorViewModel(ReportControlInfo controlInfo, EditorServices services, IDictionary<string, object> customProperties)
		{
			Guard.ArgumentNotNull(controlInfo, "controlInfo");
			Guard.ArgumentNotNull(services, "services");
			Guard.ArgumentNotNull(customProperties, "customProperties");

			target = controlInfo.Element;
			this.services = services;
			this.customProperties = customProperties;
			applyCommand = new DelegateCommand<object>(Apply);

			var shapeCharacteristics = target.GetShapeCharacteristics();
			Angle = shapeCharacteristics.Angle;
			IsStretchShape = shapeCharacteristics.StretchShape;
			LineWidth = shapeCharacteristics.LineWidth;
			// The stored fill is an ARGB integer, so it is converted to a WPF Color here and
			// converted back with ColorToValue in Apply.
			FillColor = BrushHelper.ValueToColor(shapeCharacteristics.FillColorARGB);
			ShapeType = shapeCharacteristics.ShapeKind;
			Fillet = shapeCharacteristics.Fillet;
			StarPointCount = shapeCharacteristics.StarPointCount;
			NumberOfSides = shapeCharacteristics.NumberOfSides;
		}
		/// <summary>
		/// The command parameter is ignored. Every property is sent together in one ChangeShape
		/// call, changed or not, and CommitChanges follows immediately, so each Apply ends with a
		/// commit.
		/// </summary>
		private void Apply(object parameter)
		{
			services.ChangeService.ChangeShape(target.GetDesignName(), ShapeType, BrushHelper.ColorToValue(FillColor)
				, Angle, IsStretchShape, LineWidth, Fillet, StarPointCount, NumberOfSides);
			services.ChangeService.CommitChanges();
		}
		#region PropertyChanged
		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// Takes the property as a lambda such as () =&gt; Angle, so the name comes from the
		/// expression and not from a string literal.
		/// </summary>
		void RaisePropertyChanged<T>(Expression<Func<T>> property)
		{
			DevExpress.Xpf.Core.PropertyExtensions.RaisePropertyChanged(this, PropertyChanged, property);
		}
		#endregion
	}
}
