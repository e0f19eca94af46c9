/*
 * Shows, for one property, the changes an upload will apply, with the whole layout built in code.
 * The layout has a heading row with the address and UPRN, an explanation line, and a two-column
 * grid of bulleted messages. The constructor and every BindingContext change call DisplayDetail.
 * With no context it hides everything. Otherwise it binds the heading labels, and when the context
 * is a ModifiedAddress it rebuilds the grid with one row for an address change plus one row per
 * modified module.
 */
using System;
using System.Linq;
using Xamarin.Forms;
using DralaVio.Core;
using DralaVio.Core.Modules;

namespace DralaVio.Controls
{
    public class UploadDetailsView : ContentView
    {
        private Label lblUPRN;
        private Label lblAddress;
        private Grid modifications;

        public UploadDetailsView()
        {
            var fontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
            // themeColourMain must be present in the application resources, because the
            // ResourceDictionary indexer throws when a key is missing.
            var bgColor = (Color)Application.Current.Resources["themeColourMain"];

            var lblUploadTitle = new Label { Text = "Upload details for", FontSize = fontSize };
            var lblUploadLabel = new Label 
            { 
                Text = "The following changes will be applied to your Lifespan account for this property:",
                Margin = new Thickness (10, 18)
            };
            lblUPRN = new Label { FontAttributes = FontAttributes.Bold, FontSize = fontSize, TextColor = bgColor};
            lblAddress = new Label { Margin = new Thickness(0, 0, 8, 0), FontSize = fontSize, TextColor = bgColor };
            // Column 0 sizes itself to the bullet image, and column 1 takes the rest of the width
            // for the text.
            modifications = new Grid
            {
                Margin = new Thickness (10, 0),
                ColumnDefinitions =
                        {
                            new ColumnDefinition {Width = GridLength.Auto},
                            new ColumnDefinition {Width = new GridLength(1, GridUnitType.Star)},
                        }
            };

            Content = new StackLayout 
            { 
                Margin = new Thickness (8), 
                Children = {
                    new StackLayout 
                    {
                         Orientation = StackOrientation.Horizontal,
                         Children    = { lblUploadTitle, lblAddress, lblUPRN }                    
                    },
                    lblUploadLabel,
                    modifications
                }
            };

            DisplayDetail();
        }

        /// <summary>
        /// The constructor calls this before any BindingContext is set, so the view starts hidden.
        /// </summary>
        protected void DisplayDetail()        
        {
            Content.IsVisible = (BindingContext != null);

            if (BindingContext != null)
            {
                // The UPRN is shown in parentheses, for example 12345 becomes "(12345)".
                lblUPRN.SetBinding(Label.TextProperty, "UPRN", stringFormat: "({0})");
                lblAddress.SetBinding(Label.TextProperty, "AddressLine");

                // A context of any other type still gets the heading bindings, but the grid keeps
                // the rows it already had.
                var modifiedAddress = BindingContext as ModifiedAddress;

                if (modifiedAddress != null)
                {
                    // Clears the grid before rebuilding it, so moving from one address to another
                    // does not pile up rows.
                    modifications.RowDefinitions.Clear();
                    modifications.Children.Clear();
                    // Example: an address change plus two modified modules gives 3 rows. Row 0
                    // holds the address message, and rows 1 and 2 hold the modules.
                    int count = (modifiedAddress.HasAddressChanged ?
                        modifiedAddress.ModifiedModules.Count() + 1 :
                        modifiedAddress.ModifiedModules.Count());

                    for (int i = 0; i < count; i++)
                    {
                        modifications.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto });
                    }

                    int currentRow = 0;

                    if (modifiedAddress.HasAddressChanged)
                    {
                        AddModification("The address details have changed.  Address will be updated.", currentRow++);
                    }

                    foreach (var mod in modifiedAddress.ModifiedModules)
                    {
                        // A module with no display text in AddModification gets no views, so its
                        // row is left empty.
                        AddModification(mod, currentRow);
                        currentRow += 1;
                    }
                }
            }
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            DisplayDetail();
        }

        /// <summary>
        /// Maps a module to its display name and verb. For example, ATTACHMENTS gives "Attachments
        /// have been modified and will be updated." and DECENT_HOMES gives "Decent Homes has been
        /// modified and will be updated." OCCUPANCY, WMH and SURVEY_DETAILS use the enum name as
        /// written.
        /// </summary>
        private void AddModification(ModuleEnum module, int row)
        {
            var modificationText = string.Empty;
            var pluralForm = false;

            switch (module)
            {
                case ModuleEnum.ATTRIBUTES:
                    modificationText = "Attributes and/or Works";
                    pluralForm = true;
                    break;

                case ModuleEnum.DECENT_HOMES:
                    modificationText = "Decent Homes";
                    break;

                case ModuleEnum.RDSAP:
                    modificationText = "RdSAP (v9.92)";
                    break;

                case ModuleEnum.FRA:
                    modificationText = "FRA";
                    break;

                case ModuleEnum.ATTACHMENTS:
                    modificationText = "Attachments";
                    pluralForm = true;
                    break;

                case ModuleEnum.OCCUPANCY:
                case ModuleEnum.WMH:
                case ModuleEnum.SURVEY_DETAILS:
                    modificationText = module.ToString();
                    break;
            }

            if (!string.IsNullOrWhiteSpace(modificationText))
            {
                AddModification(string.Format("{0} {1} been modified and will be updated.", modificationText, pluralForm ? @"have" : @"has"), row);
            }
        }


        /// <summary>
        /// Puts the bullet image in column 0 and the text in column 1 of the given row.
        /// DisplayDetail defines the rows before calling this.
        /// </summary>
        private void AddModification (string label, int row)
        {
            modifications.Children.Add(
                new Image { Source = new FileImageSource { File = @"ic_upload_bullet" } },
                0, row);

            modifications.Children.Add(
                new Label {Text = label},
				1, row);


        }
    }   
}
