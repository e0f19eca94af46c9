/*
 * Gives ButtonEx buttons on Android a rounded, bordered background that switches to the theme's
 * highlight color while pressed, and applies the element's text case, alignment, padding and
 * underline options. OnElementChanged builds one GradientDrawable for the normal state and one for
 * the pressed state, then wraps them in a StateListDrawable set as the native background. Both
 * drawables are kept in fields so that OnElementPropertyChanged can restyle them in place instead
 * of rebuilding the background. The enabled border color starts as Transparent and is replaced by
 * the element's BorderColor on the first property change after the drawables exist.
 */
using System;
using Xamarin.Forms;

using Xamarin.Forms.Platform.Android;
using Android.Views;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Graphics.Drawables.Shapes;

using DralaVio.Common;

[assembly: ExportRenderer(typeof(DralaVio.Common.ButtonEx), typeof(DralaVio.Droid.ButtonExRenderer))]

namespace DralaVio.Droid
{

	public class ButtonExRenderer : ButtonRenderer
	{

		/// <summary>
		/// Normal-state background. It stays null until OnElementChanged runs with a native
		/// control, and that null check gates every update in OnElementPropertyChanged.
		/// </summary>
		private GradientDrawable _normal;
		private GradientDrawable _pressed;

        /// <summary>
        /// Border color used whenever the native control is disabled.
        /// </summary>
        private Xamarin.Forms.Color objBorderColorDisabled = Xamarin.Forms.Color.FromHex("#ABA6A4");
        /// <summary>
        /// Transparent means "not yet set" here. The first property change copies BorderColor into
        /// this field, and after that it keeps that value.
        /// </summary>
        private Xamarin.Forms.Color objBorderColorEnabled = Xamarin.Forms.Color.Transparent;

        protected override void OnElementChanged(ElementChangedEventArgs<Button> e)
		{
			base.OnElementChanged(e);

			if (Control != null)
			{
                Button ele = e.NewElement;

                // Cast with as. The Capitals, TextAlign, Padding and Underline reads below assume
                // the element really is a ButtonEx.
                ButtonEx objElement = e.NewElement as ButtonEx;

				_normal = new GradientDrawable();
				_normal.SetColor(ele.BackgroundColor.ToAndroid());

                if (Control.Enabled)
                {
                    _normal.SetStroke((int)ele.BorderWidth, objBorderColorEnabled.ToAndroid());
                }
                else
                {
                    _normal.SetStroke((int)ele.BorderWidth, objBorderColorDisabled.ToAndroid());
                }

                // Width and radius are truncated to int, so a BorderRadius of 2.7 becomes 2
                // pixels.
                _normal.SetCornerRadius((int)ele.BorderRadius);

				_pressed = new GradientDrawable();
				// The pressed fill comes from the theme's colorControlHighlight attribute, or Gray
				// if the theme does not resolve it.
				var themeRes = Context.ObtainStyledAttributes(new[] { Android.Resource.Attribute.ColorControlHighlight });
				Android.Graphics.Color highlight = themeRes.GetColor(0, Android.Graphics.Color.Gray);
				_pressed.SetColor(highlight);
				_pressed.SetStroke((int)ele.BorderWidth, ele.BorderColor.ToAndroid());
				_pressed.SetCornerRadius((int)ele.BorderRadius);
			
				var sld = new StateListDrawable();
				sld.AddState(new[] { Android.Resource.Attribute.StatePressed }, _pressed);
				// An empty state set matches every state, so it must be added after the pressed
				// entry. StateListDrawable uses the first entry that matches, so reversing the
				// order would hide the pressed look.
				sld.AddState(new int[] { }, _normal);

                // Options are plain strings compared exactly, so "True" is treated as false.
                if  (objElement.Capitals == "true")
                {
                    Control.SetAllCaps(true);
                }
                else
                {
                    Control.SetAllCaps(false);
                }
 
                if (objElement.TextAlign == "left")
                {
                    Control.Gravity = Android.Views.GravityFlags.Left;
                }

                // A negative Padding leaves the native padding untouched. Zero or more is applied
                // equally to all four sides.
                if (objElement.Padding >= 0)
                {
                    Control.SetPadding(objElement.Padding, objElement.Padding, objElement.Padding, objElement.Padding);
                }

                if (objElement.Underline == "true")
                {
                    // OR-ing the flag keeps the paint's other flags set.
                    Control.PaintFlags |= PaintFlags.UnderlineText;
                }

                Control.SetBackground(sld);
			}

		}
	
		protected override void OnElementPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			base.OnElementPropertyChanged(sender, e);
            Button ele = (Button)sender;

            ButtonEx objElement = Element as ButtonEx;

                if (_normal != null && _pressed != null)
                {
                    _normal.SetColor(ele.BackgroundColor.ToAndroid());

                    // Only the first property change copies BorderColor here, because after that
                    // the field is no longer Transparent.
                    if (objBorderColorEnabled == Xamarin.Forms.Color.Transparent)
                    {
                        objBorderColorEnabled = ele.BorderColor;
                    }

                    // The normal stroke is reset on every property change. The
                    // BorderWidth/BorderColor branch below runs later and overrides it, so that
                    // later call wins.
                    if (Control.Enabled)
                    {
                        _normal.SetStroke((int)ele.BorderWidth, objBorderColorEnabled.ToAndroid());
                    }
                    else
                    {
                        _normal.SetStroke((int)ele.BorderWidth, objBorderColorDisabled.ToAndroid());
                    }

                    // Property names are matched as literal strings.
                    if (e.PropertyName == "BorderRadius")
                    {
                        _normal.SetCornerRadius((int)ele.BorderRadius);
                        _pressed.SetCornerRadius((int)ele.BorderRadius);
                    }
                    if (e.PropertyName == "BorderWidth" || e.PropertyName == "BorderColor")
                    {
                        _normal.SetStroke((int)ele.BorderWidth, ele.BorderColor.ToAndroid());
                        _pressed.SetStroke((int)ele.BorderWidth, ele.BorderColor.ToAndroid());
                    }

                    if (objElement.TextAlign == "left")
                    {
                        Control.Gravity = Android.Views.GravityFlags.Left;
                    }

                    if (objElement.Padding >= 0)
                    {
                        Control.SetPadding(objElement.Padding, objElement.Padding, objElement.Padding, objElement.Padding);
                    }

                    if (objElement.Underline == "true")
                    {
                        Control.PaintFlags |= PaintFlags.UnderlineText;
                    }

                }
        }
	}
}
