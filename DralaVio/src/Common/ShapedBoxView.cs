/*
 * Extends BoxView with a stroke color, a stroke thickness, a fill color and a list of points as
 * bindable properties, created through the typed lambda form of BindableProperty.Create. The class
 * itself only stores these values.
 */
using System.Collections.Generic;
using Xamarin.Forms;

namespace DralaVio.Common
{
    public class ShapedBoxView : BoxView
    {
        public static readonly BindableProperty StrokeColorProperty =
            BindableProperty.Create<ShapedBoxView, Color>(p => p.StrokeColor, Color.Transparent, BindingMode.OneWay);

        /// <summary>
        /// Thickness defaults to 0 and both colors default to transparent, so an unset view shows
        /// nothing from these values.
        /// </summary>
        public static readonly BindableProperty StrokeThicknessProperty =
        BindableProperty.Create<ShapedBoxView, double>(p => p.StrokeThickness, default(double), BindingMode.OneWay);

        public static readonly BindableProperty FillColorProperty =
        BindableProperty.Create<ShapedBoxView, Color>(p => p.FillColor, Color.Transparent, BindingMode.OneWay);

        /// <summary>
        /// The empty default list is created once together with the property, so every view that
        /// never sets Coords returns that same instance. Adding points to it in place affects all
        /// such views and, because the reference does not change, raises no property change.
        /// </summary>
        public static readonly BindableProperty CoordsProperty =
        BindableProperty.Create<ShapedBoxView, List<Point>>(p => p.Coords, new List<Point>(), BindingMode.OneWay);

        public Color StrokeColor
        {
            get { return (Color)GetValue(StrokeColorProperty); }
            set { SetValue(StrokeColorProperty, value); }
        }

        public double StrokeThickness
        {
            get { return (double)GetValue(StrokeThicknessProperty); }
            set { SetValue(StrokeThicknessProperty, value); }
        }

        public Color FillColor
        {
            get { return (Color)GetValue(FillColorProperty); }
            set { SetValue(FillColorProperty, value); }
        }

        public List<Point> Coords
        {
            get { return (List<Point>)GetValue(CoordsProperty); }
            set { SetValue(CoordsProperty, value); }
        }
        public ShapedBoxView()
        {
        }
    }
}
