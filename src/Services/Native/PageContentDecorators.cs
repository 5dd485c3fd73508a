using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using DevExpress.Xpf.Core.Native;
using DevExpress.Xpf.ReportDesigner.Native;
using DevExpress.XtraReports.Service.Native;
using DevExpress.XtraReports.ServiceModel.DataContracts;
namespace DevExpress.Xpf.ReportDesigner.Services.Native {
	public class SnapGridPainterService : IPageContentDecorator {
		const double gridSize = 12;
		static readonly Brush gridBrush = CreateGridBrush();
		static Brush CreateGridBrush() {
			DrawingGroup tile = new DrawingGroup();
			tile.Children.Add(new GeometryDrawing(Brushes.Transparent, null, new RectangleGeometry(new Rect(0, 0, gridSize, gridSize))));
			tile.Children.Add(new GeometryDrawing(Brushes.Silver, null, new RectangleGeometry(new Rect(0, 0, 1, 1))));
			DrawingBrush brush = new DrawingBrush(tile) { TileMode = TileMode.Tile, Viewport = new Rect(0, 0, gridSize, gridSize), ViewportUnits = BrushMappingMode.Absolute };
			brush.Freeze();
			return brush;
		}
		public void Decorate(FrameworkElement pageContent) {
			foreach(FrameworkElement band in DesignSurfaceHelper.GetDesignElements(pageContent).Where(DesignSurfaceHelper.IsBand)) {
				DependencyProperty backgroundProperty = band is Panel ? Panel.BackgroundProperty : band is Border ? Border.BackgroundProperty : band is Control ? Control.BackgroundProperty : null;
				if(backgroundProperty == null)
					continue;
				SolidColorBrush background = band.GetValue(backgroundProperty) as SolidColorBrush;
				if(band.GetValue(backgroundProperty) == null || (background != null && background.Color.A == 0))
					band.SetValue(backgroundProperty, gridBrush);
			}
		}
	}
	public class InsertEmptyImageControlService : IPageContentDecorator {
		static readonly Uri placeholderUri = new Uri("pack://application:,,,/DevExpress.Xpf.ReportDesigner.v12.1;component/Images/FieldList/XRPictureBox.png");
		public void Decorate(FrameworkElement pageContent) {
			foreach(FrameworkElement control in DesignSurfaceHelper.GetDesignElements(pageContent)) {
				if(!DesignProperties.GetIsImageEditable(control) || DesignProperties.GetHasImage(control))
					continue;
				Image placeholder = new Image { Source = new BitmapImage(placeholderUri), Stretch = Stretch.None, IsHitTestVisible = false,
					HorizontalAlignment = HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Center };
				DesignSurfaceHelper.TryInsert(control, placeholder);
			}
		}
	}
	public class InsertXRBindingDataMemberNameService : IPageContentDecorator {
		internal const string BindingPropertyName = "XRBinding";
		public void Decorate(FrameworkElement pageContent) {
			foreach(FrameworkElement control in DesignSurfaceHelper.GetDesignElements(pageContent)) {
				object value;
				if(!XRControlCustomPropertiesProvider.GetProperties(control).TryGetValue(BindingPropertyName, out value) || !(value is string))
					continue;
				XRBindingProxy binding = XRBindingHelper.RestoreFromString((string)value);
				if(binding == null || string.IsNullOrEmpty(binding.DataMember))
					continue;
				string text = "[" + binding.DataMember.Split('.').Last() + "]";
				TextBlock textBlock = LayoutHelper.FindElement(control, x => x is TextBlock) as TextBlock;
				if(textBlock != null) {
					if(string.IsNullOrEmpty(textBlock.Text))
						textBlock.Text = text;
				} else
					DesignSurfaceHelper.TryInsert(control, new TextBlock { Text = text, IsHitTestVisible = false });
			}
		}
	}
}
