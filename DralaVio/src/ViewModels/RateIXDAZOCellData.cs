/*
 * Holds one rate row for binding and derives display values from plain settings. AssignTo sets its
 * line's visibility, AdjustedRate the type caption, Tag the badge colours, HasExistingData the
 * quantity colour, LargeText the font size and CellPadding the padding; AlternateRow and Selected
 * together set the row background. Each setter with a body raises its notices even when the value
 * did not change, so assigning the same value again refreshes the row. Derived properties keep
 * their type defaults until their source setter has run.
 */
namespace DralaVio.ViewModels
{
	using System;

	using Xamarin.Forms;

	using DralaVio.Common;
	using DralaVio.Access.Entities;


	/// <summary>
	/// Bindable data for RateIXDAZOCell; the underscore properties are derived and raised only from
	/// the setters of the public properties.
	/// </summary>
	public class RateIXDAZOCellData : ObservableObject
	{
		/// <summary>
		/// _Type holds one of these two captions once AdjustedRate has been set, and is null before
		/// that.
		/// </summary>
		public const string strType_BuildingComponent = "Building Component";
		public const string strType_PropertyInformation = "Property Information";

		public string ComponentId { get; set; }

		public int WorkId { get; set; }

		private string strAssignTo = "";
		public string AssignTo
		{
			get
			{
				return strAssignTo;
			}
			set
			{
				strAssignTo = value;

				// Only null or an empty string hides the line; a string of spaces counts as text
				// and keeps the line visible.
				if(String.IsNullOrEmpty(value))
				{
					_AssignToIsVisible = false;
				}
				else
				{
					_AssignToIsVisible = true;
				}

				OnPropertyChanged("_AssignToIsVisible");
				OnPropertyChanged("AssignTo");
			}
		}

		private string strDescription = "";
		public string Description
		{
			get
			{
				return strDescription;
			}
			set
			{
				strDescription = value;
				OnPropertyChanged("Description");
			}
		}

		public string UOM { get; set; }

		private float dblAdjustedRate = 0;
		public float AdjustedRate
		{
			get
			{
				return dblAdjustedRate;
			}
			set
			{
				dblAdjustedRate = value;

				// Only a strictly positive rate counts as a building component. Example: 12.5
				// gives "Building Component"; 0, a negative rate or NaN (NaN > 0 is false) gives
				// "Property Information".
				if(dblAdjustedRate > 0)
				{
					_Type = strType_BuildingComponent;
				}
				else
				{
					_Type = strType_PropertyInformation;
				}

				OnPropertyChanged("_Type");
			}
		}

		private string strQuantity = "";
		public string Quantity
		{
			get
			{
				return strQuantity;
			}
			set
			{
				strQuantity = value;
				OnPropertyChanged("Quantity");
			}
		}

		private string strStatus = "";
		public string Status
		{
			get
			{
				return strStatus;
			}
			set
			{
				strStatus = value;
				OnPropertyChanged("Status");
			}
		}

		private InputType intInputType = InputType.Building;

		private string strTag = "";
		public string Tag
		{
			get
			{
				return strTag;
			}
			set
			{
				if(strTag != value)
				{
					strTag = value;
				}

				// The tag text colour is the same for every tag; only the background varies.
				_TagTextColor = UserInterface.objColorPhaseText;
				// Matches are exact and include the surrounding spaces: " S2 " picks the phase 2
				// background, while "S2", "", null or any unknown tag falls to the phase 1
				// background.
				if(strTag == " S1 ")
				{
					_TagBackgroundColor = UserInterface.objColorPhase1Background;
				}
				else if(strTag == " S2 ")
				{
					_TagBackgroundColor = UserInterface.objColorPhase2Background;
				}
				else if(strTag == " S3 ")
				{
					_TagBackgroundColor = UserInterface.objColorPhase3Background;
				}
				else if(strTag == " S4 ")
				{
					_TagBackgroundColor = UserInterface.objColorPhase4Background;
				}
				else
				{
					_TagBackgroundColor = UserInterface.objColorPhase1Background;
				}

				OnPropertyChanged("Tag");
				OnPropertyChanged("_TagTextColor");
				OnPropertyChanged("_TagBackgroundColor");
			}
		}

		private bool bHasExistingData = false;
		public bool HasExistingData
		{
			get
			{
				return bHasExistingData;
			}
			set
			{
				if(bHasExistingData != value)
				{
					bHasExistingData = value;
				}

				if(bHasExistingData)
				{
					_QuantityTextColor = UserInterface.objColorPass;
				}
				else
				{
					_QuantityTextColor = UserInterface.objColorFail;
				}

				OnPropertyChanged("_QuantityTextColor");
			}
		}

		private bool bLargeText = true;
		public bool LargeText
		{
			get
			{
				return bLargeText;
			}
			set
			{
				if(bLargeText != value)
				{
					bLargeText = value;
				}

				if(bLargeText)
				{
					_FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label));
				}
				else
				{
					_FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
				}
				
				OnPropertyChanged("_FontSize");
			}
		}

		private bool bCellPadding = true;
		public bool CellPadding
		{
			get
			{
				return bCellPadding;
			}
			set
			{
				if(bCellPadding != value)
				{
					bCellPadding = value;
				}

				// True gives 5 units on all sides; false keeps 5 left and right but sets top and
				// bottom to 0. Until this setter runs, _CellPadding is a zero Thickness.
				if(bCellPadding)
				{
					_CellPadding = new Thickness(5, 5, 5, 5);
				}
				else
				{
					_CellPadding = new Thickness(5, 0, 5, 0);
				}

				OnPropertyChanged("_CellPadding");
			}
		}

		private bool bAlternateRow = false;
		public bool AlternateRow
		{
			get
			{
				return bAlternateRow;
			}
			set
			{
				if(bAlternateRow != value)
				{
					bAlternateRow = value;
				}

				// AlternateRow ignores Selected, while Selected checks bAlternateRow, so the
				// result depends on call order. Example: Selected = true, then AlternateRow =
				// true, gives the alternate colour. AlternateRow = true, then Selected = true,
				// gives Transparent.
				if(bAlternateRow)
				{
					_CellBackgroundColor = UserInterface.objColorBgRowAlt;
				}
				else
				{
					_CellBackgroundColor = Color.Transparent;
				}

				OnPropertyChanged("_CellBackgroundColor");
			}
		}

		private bool bSelected = false;
		public bool Selected
		{
			get
			{
				return bSelected;
			}
			set
			{
				if(bSelected != value)
				{
					bSelected = value;
				}

				// A selected row is always drawn transparent; an unselected row uses the alternate
				// colour only when AlternateRow is true.
				if(bAlternateRow && !bSelected)
				{
					_CellBackgroundColor = UserInterface.objColorBgRowAlt;
				}
				else
				{
					_CellBackgroundColor = Color.Transparent;
				}

				OnPropertyChanged("_CellBackgroundColor");
			}
		}

		/// <summary>
		/// Starts at the enabled label colour, so the assign-to text has a colour even if this
		/// setter is never called.
		/// </summary>
		private Color objAssignToColor = UserInterface.objColorLabelEnabled;
		public Color AssignToColor
		{
			get
			{
				return objAssignToColor;
			}
			set
			{
				if(objAssignToColor != value)
				{
					objAssignToColor = value;
				}

				OnPropertyChanged("AssignToColor");
			}
		}

		public string Answer { get; set; }

		public int MaxPhotosAllowed { get; set; }

		public InputType InputType { get; set; }

		public string _Type { get; private set; }
		public Color _QuantityTextColor { get; private set; }
		public Color _TagTextColor { get; private set; }
		public Color _TagBackgroundColor { get; private set; }
		public double _FontSize { get; private set; }
		public Thickness _CellPadding { get; private set; }
		public Color _CellBackgroundColor { get; private set; }
		public bool _AssignToIsVisible { get; private set; }
	}
}
