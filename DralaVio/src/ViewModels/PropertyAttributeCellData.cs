/*
 * Holds one property-attribute row for binding and turns plain settings into display values.
 * Location picks which detail line shows, IsWork the type caption, IsCloneable the copy mark and
 * its colour, HasExistingDataAttribute the value colour, and LargeText the font size. Each derived
 * value is written only inside its source setter and then announced with OnPropertyChanged. It
 * therefore stays unset until that setter has run once, whatever the backing field's default.
 */
namespace DralaVio.ViewModels
{
	using System;

	using Xamarin.Forms;

	using DralaVio.Common;
	using DralaVio.Access.Entities;


	public class PropertyAttributeCellData : ObservableObject
	{
		public string _Type { get; private set; }
		public string _Copy { get; private set; }
		public Color _CopyTextColor { get; private set; }
		public bool _LocationIsVisible { get; private set; }
		public bool _AttributeIsVisible { get; private set; }
		public Color _ValueTextColor { get; private set; }
		public double _FontSize { get; private set; }

	    /// <summary>
	    /// The ids and auto-properties in this class raise no change notice. Attribute is one of
	    /// them, yet the cell shows it, so its label shows the value present when the binding reads
	    /// it.
	    /// </summary>
	    public int ItemNumber { get; set; }

        public int LookupAttributeId { get; set; }

		public int LookupValueId { get; set; }

		public int LookupRateId { get; set; }

		public int PropertyAttributeId { get; set; }

		public int WorkId { get; set; }

		private string strLocation = "";
		public string Location
		{
			get
			{
				return strLocation;
			}
			set
			{
				if(strLocation != value)
				{
					strLocation = value;
					OnPropertyChanged("Location");
				}

				// Visibility is recomputed on every assignment, even an unchanged one. Example:
				// null, "" or "Not Applicable" show the attribute line; any other text, such as
				// "Room 2", shows the location line.
				if(strLocation != "Not Applicable" && strLocation != "" && strLocation != null)
				{
					_LocationIsVisible = true;
					_AttributeIsVisible = false;
				}
				else
				{
					_LocationIsVisible = false;
					_AttributeIsVisible = true;
				}
				OnPropertyChanged("_LocationIsVisible");
				OnPropertyChanged("_AttributeIsVisible");
			}
		}

		public string SubLocation { get; set; }

		public string Attribute { get; set; }

		private string strValue = "";
		public string Value
		{
			get
			{
				// The setter stores null as is, so null is returned untrimmed.
				return strValue?.Trim();
			}
			set
			{
				// The comparison uses the raw text, so going from "5" to "5 " raises Value even
				// though the trimming getter returns "5" both times.
				if(strValue != value)
				{
					strValue = value;
					OnPropertyChanged("Value");
				}
			}
		}

		public string DataType { get; set; }

		public string RateType { get; set; }

		public bool IsPickList { get; set; }

		private bool bHasExistingDataAttribute = false;
		public bool HasExistingDataAttribute
		{
			get
			{
				return bHasExistingDataAttribute;
			}
			set
			{
				if(bHasExistingDataAttribute != value)
				{
					bHasExistingDataAttribute = value;
				}

				// This always re-raises _ValueTextColor but never HasExistingDataAttribute itself:
				// true paints the value in the pass colour, false in the fail colour.
				if(bHasExistingDataAttribute)
				{
					_ValueTextColor = UserInterface.objColorPass;
				}
				else
				{
					_ValueTextColor = UserInterface.objColorFail;
				}

				OnPropertyChanged("_ValueTextColor");
			}
		}

		public bool HasExistingDataWork { get; set; }

		private bool bIsWork = false;
		public bool IsWork
		{
			get
			{
				return bIsWork;
			}
			set
			{
				if(bIsWork != value)
				{
					bIsWork = value;
				}

				if(bIsWork)
				{
					_Type = "Building Component";
				}
				else
				{
					_Type = "Property Attribute";
				}

				OnPropertyChanged("_Type");
			}
		}

		private bool bIsCloneable = true;
		public bool IsCloneable
		{
			get
			{
				return bIsCloneable;
			}
			set
			{
				if(bIsCloneable != value)
				{
					bIsCloneable = value;
				}

				// The field starts true, yet _Copy and its colour stay unset until this setter
				// runs; true shows "√" in the pass colour, false shows "X" in the fail colour.
				if(bIsCloneable)
				{
					_Copy = "√";
					_CopyTextColor = UserInterface.objColorPass;
				}
				else
				{
					_Copy = "X";
					_CopyTextColor = UserInterface.objColorFail;
				}

				OnPropertyChanged("_Copy");
				OnPropertyChanged("_CopyTextColor");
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
				if(strStatus != value)
				{
					strStatus = value;
					OnPropertyChanged("Status");
				}
			}
		}

		private const double dblLocationHeight = -1;
		private const double dblAttributeHeight = -1;

		private string strType = "Property Attribute";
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

				// Medium and Small are the platform's named Label sizes; _FontSize stays 0 until
				// this setter runs, even though the field starts true.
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
	}
}
