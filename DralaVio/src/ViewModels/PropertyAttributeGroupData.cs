/*
 * Collects PropertyAttributeCellData rows under a FirstLetter key fixed at construction; as an
 * ObservableCollection it announces each add and removal.
 */
namespace DralaVio.ViewModels
{
	using System.Collections.ObjectModel;

	using Xamarin.Forms;

	using DralaVio.Common;


	public class PropertyAttributeGroupData : ObservableCollection<PropertyAttributeCellData>
	{
		public string FirstLetter { get; private set; }

		public PropertyAttributeGroupData(string strFirstLetter)
		{
			FirstLetter = strFirstLetter;
		}
	}
}
