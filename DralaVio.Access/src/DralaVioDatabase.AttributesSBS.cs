/*
 * Seeds two lookup tables with fixed data for project 3. One method writes question definitions.
 * The other writes the selectable answers for every question whose InputType is List. Each
 * definition holds a ComponentId, three classification levels, a display name, an InputType, a
 * photo limit and two flags; each answer row holds only a ComponentId, its text and a ListOrder,
 * so the id string is the only link between the two tables. Both methods write through the class's
 * shared mConnection, wrap their inserts in TransStart and TransEnd, and use only Insert, so
 * existing rows are neither checked nor removed.
 */
using System;
using System.Collections.Generic;
using SQLite;
using DralaVio.Access.Entities;

namespace DralaVio.Access
{
    internal partial class DralaVioDatabase:IDisposable
    {
        /// <summary>
        /// Inserts 31 attribute rows, one Insert per question, in a single TransStart/TransEnd
        /// bracket. Every row has ProjectId 3, "(NOT CATEGORISED)" for Classification2 and
        /// Classification3, and true for IsMandatory and IsEnabled; only ComponentId,
        /// Classification1, Name, InputType and MaxPhotosAllowed differ between rows. In these rows
        /// the first four digits of ComponentId follow Classification1: 1001 is Survey Information,
        /// 1002 is Property Details and 1003 is Resident Information. Nothing here looks for
        /// existing rows, so a second call inserts every question again.
        /// </summary>
        protected void FillLookupTables_TEST_IXDAZO_AttributeSBS() {
            // All 31 inserts sit between this call and the TransEnd that closes the method, so a
            // new question must be added inside that pair to join the same bracket.
            TransStart();
            // Each List row in this method has an options block under the same ComponentId in
            // FillLookupTables_TEST_IXDAZO_ValueSBS, so renaming an id here means renaming it
            // there too, or the question is left with no answers to pick from.
            mConnection.Insert(new EntityLookupAttributeIXDAZO() { ProjectId = 3, ComponentId = "1001001", Classification1 = "Survey Information", Classification2 = "(NOT CATEGORISED)", Classification3 = "(NOT CATEGORISED)", Name = "Customer Name", InputType = InputType.List, MaxPhotosAllowed = 0, IsMandatory = true, IsEnabled = true });
            mConnection.Insert(new EntityLookupAttributeIXDAZO() { ProjectId = 3, ComponentId = "1001002", Classification1 = "Survey Information", Classification2 = "(NOT CATEGORISED)", Classification3 = "(NOT CATEGORISED)", Name = "Surveyor Name", InputType = InputType.Text, MaxPhotosAllowed = 0, IsMandatory = true, IsEnabled = true });
            mConnection.Insert(new EntityLookupAttributeIXDAZO() { ProjectId = 3, ComponentId = "1001003", Classification1 = "Survey Information", Classification2 = "(NOT CATEGORISED)", Classification3 = "(NOT CATEGORISED)", Name = "Customer's Surveyor Name", InputType = InputType.Text, MaxPhotosAllowed = 0, IsMandatory = true, IsEnabled = true });
            mConnection.Insert(new EntityLookupAttributeIXDAZO() { ProjectId = 3, ComponentId = "1001004", Classification1 = "Survey Information", Classification2 = "(NOT CATEGORISED)", Classification3 = "(NOT CATEGORISED)", Name = "Company Name", InputType = InputType.List, MaxPhotosAllowed = 0, IsMandatory = true, IsEnabled = true });
            mConnection.Insert(new EntityLookupAttributeIXDAZO() { ProjectId = 3, ComponentId = "1001005", Classification1 = "Survey Information", Classification2 = "(NOT CATEGORISED)", Classification3 = "(NOT CATEGORISED)", Name = "Company Telephone Number", InputType = InputType.Text, MaxPhotosAllowed = 0, IsMandatory = true, IsEnabled = true });
            mConnection.Insert(new EntityLookupAttributeIXDAZO() { ProjectId = 3, ComponentId = "1001006", Classification1 = "Survey Information", Classification2 = "(NOT CATEGORISED)", Classification3 = "(NOT CATEGORISED)", Name = "Company Email", InputType = InputType.Text, MaxPhotosAllowed = 0, IsMandatory = true, IsEnabled = true });
            // The only Date question in the set; like the Text and Boolean rows it gets no option
            // rows.
            mConnection.Insert(new EntityLookupAttributeIXDAZO() { ProjectId = 3, ComponentId = "1001007", Classification1 = "Survey Information", Classification2 = "(NOT CATEGORISED)", Classification3 = "(NOT CATEGORISED)", Name = "Date of Assessment", InputType = InputType.Date, MaxPhotosAllowed = 0, IsMandatory = true, IsEnabled = true });
            // A List question whose six weather options, ListOrder 1 to 6, are added under
            // 1001008.
            mConnection.Insert(new EntityLookupAttributeIXDAZO() { ProjectId = 3, ComponentId = "1001008", Classification1 = "Survey Information", Classification2 = "(NOT CATEGORISED)", Classification3 = "(NOT CATEGORISED)", Name = "Prevailing weather conditions throughout the Assessment", InputType = InputType.List, MaxPhotosAllowed = 0, IsMandatory = true, IsEnabled = true });
            mConnection.Insert(new EntityLookupAttributeIXDAZO() { ProjectId = 3, ComponentId = "1001009", Classification1 = "Survey Information", Classification2 = "(NOT CATEGORISED)", Classification3 = "(NOT CATEGORISED)", Name = "Estate Office", InputType = InputType.List, MaxPhotosAllowed = 0, IsMandatory = true, IsEnabled = true });
            // Property Details starts the 1002 range; the first row in this range is a Text
            // question, so it has no options.
            mConnection.Insert(new EntityLookupAttributeIXDAZO() { ProjectId = 3, ComponentId = "1002001", Classification1 = "Property Details", Classification2 = "(NOT CATEGORISED)", Classification3 = "(NOT CATEGORISED)", Name = "Installation Address", InputType = InputType.Text, MaxPhotosAllowed = 0, IsMandatory = true, IsEnabled = true });
            mConnection.Insert(new EntityLookupAttributeIXDAZO() { ProjectId = 3, ComponentId = "1002002", Classification1 = "Property Details", Classification2 = "(NOT CATEGORISED)", Classification3 = "(NOT CATEGORISED)", Name = "Ownership/Tenure", InputType = InputType.List, MaxPhotosAllowed = 0, IsMandatory = true, IsEnabled = true });
            mConnection.Insert(new EntityLookupAttributeIXDAZO() { ProjectId = 3, ComponentId = "1002003", Classification1 = "Property Details", Classification2 = "(NOT CATEGORISED)", Classification3 = "(NOT CATEGORISED)", Name = "Who owns the property?", InputType = InputType.List, MaxPhotosAllowed = 0, IsMandatory = true, IsEnabled = true });
            // The ids skip from 1002003 to 1002005. Option rows name their id explicitly rather
            // than counting positions, so the skip does not shift any answers onto another
            // question.
            mConnection.Insert(new EntityLookupAttributeIXDAZO() { ProjectId = 3, ComponentId = "1002005", Classification1 = "Property Details", Classification2 = "(NOT CATEGORISED)", Classification3 = "(NOT CATEGORISED)", Name = "Property Type", InputType = InputType.List, MaxPhotosAllowed = 0, IsMandatory = true, IsEnabled = true });
            mConnection.Insert(new EntityLookupAttributeIXDAZO() { ProjectId = 3, ComponentId = "1002006", Classification1 = "Property Details", Classification2 = "(NOT CATEGORISED)", Classification3 = "(NOT CATEGORISED)", Name = "Detachment", InputType = InputType.List, MaxPhotosAllowed = 0, IsMandatory = true, IsEnabled = true });
            // A List question whose options are generated in a loop rather than listed: "Not
            // Applicable" plus the numbers 0 to 100, 102 rows in all.
            mConnection.Insert(new EntityLookupAttributeIXDAZO() { ProjectId = 3, ComponentId = "1002007", Classification1 = "Property Details", Classification2 = "(NOT CATEGORISED)", Classification3 = "(NOT CATEGORISED)", Name = "Flat storey level", InputType = InputType.List, MaxPhotosAllowed = 0, IsMandatory = true, IsEnabled = true });
            mConnection.Insert(new EntityLookupAttributeIXDAZO() { ProjectId = 3, ComponentId = "1002008", Classification1 = "Property Details", Classification2 = "(NOT CATEGORISED)", Classification3 = "(NOT CATEGORISED)", Name = "Age band", InputType = InputType.List, MaxPhotosAllowed = 0, IsMandatory = true, IsEnabled = true });
            mConnection.Insert(new EntityLookupAttributeIXDAZO() { ProjectId = 3, ComponentId = "1002009", Classification1 = "Property Details", Classification2 = "(NOT CATEGORISED)", Classification3 = "(NOT CATEGORISED)", Name = "Front elevation orientation", InputType = InputType.List, MaxPhotosAllowed = 0, IsMandatory = true, IsEnabled = true });
            // First row with a nonzero MaxPhotosAllowed. The front and rear garden questions both
            // allow 2 and get the same four size options, inserted once for each id.
            mConnection.Insert(new EntityLookupAttributeIXDAZO() { ProjectId = 3, ComponentId = "1002010", Classification1 = "Property Details", Classification2 = "(NOT CATEGORISED)", Classification3 = "(NOT CATEGORISED)", Name = "Is there a front garden present?", InputType = InputType.List, MaxPhotosAllowed = 2, IsMandatory = true, IsEnabled = true });
            mConnection.Insert(new EntityLookupAttributeIXDAZO() { ProjectId = 3, ComponentId = "1002011", Classification1 = "Property Details", Classification2 = "(NOT CATEGORISED)", Classification3 = "(NOT CATEGORISED)", Name = "Is there a rear garden present?", InputType = InputType.List, MaxPhotosAllowed = 2, IsMandatory = true, IsEnabled = true });
            // Allows 4 photos; its answers are the text values "0" to "10".
            mConnection.Insert(new EntityLookupAttributeIXDAZO() { ProjectId = 3, ComponentId = "1002012", Classification1 = "Property Details", Classification2 = "(NOT CATEGORISED)", Classification3 = "(NOT CATEGORISED)", Name = "Number of adjoining properties", InputType = InputType.List, MaxPhotosAllowed = 4, IsMandatory = true, IsEnabled = true });
            // Boolean questions still carry a photo limit: this one allows 1, and the elevation
            // question below allows 5. None of the Boolean rows get option rows.
            mConnection.Insert(new EntityLookupAttributeIXDAZO() { ProjectId = 3, ComponentId = "1002013", Classification1 = "Property Details", Classification2 = "(NOT CATEGORISED)", Classification3 = "(NOT CATEGORISED)", Name = "Is there any drive or car parking space available?", InputType = InputType.Boolean, MaxPhotosAllowed = 1, IsMandatory = true, IsEnabled = true });
            mConnection.Insert(new EntityLookupAttributeIXDAZO() { ProjectId = 3, ComponentId = "1002014", Classification1 = "Property Details", Classification2 = "(NOT CATEGORISED)", Classification3 = "(NOT CATEGORISED)", Name = "Have front, side and rear elevation photographs been taken?", InputType = InputType.Boolean, MaxPhotosAllowed = 5, IsMandatory = true, IsEnabled = true });
            mConnection.Insert(new EntityLookupAttributeIXDAZO() { ProjectId = 3, ComponentId = "1002015", Classification1 = "Property Details", Classification2 = "(NOT CATEGORISED)", Classification3 = "(NOT CATEGORISED)", Name = "Is the area liable to flooding?", InputType = InputType.List, MaxPhotosAllowed = 0, IsMandatory = true, IsEnabled = true });
            mConnection.Insert(new EntityLookupAttributeIXDAZO() { ProjectId = 3, ComponentId = "1002016", Classification1 = "Property Details", Classification2 = "(NOT CATEGORISED)", Classification3 = "(NOT CATEGORISED)", Name = "Is there any suspected asbestos present?", InputType = InputType.List, MaxPhotosAllowed = 0, IsMandatory = true, IsEnabled = true });
            // The boundary and No-Mans Land questions both allow 3 photos, but their option lists
            // order the sides differently, so the same side has a different ListOrder in each.
            mConnection.Insert(new EntityLookupAttributeIXDAZO() { ProjectId = 3, ComponentId = "1002017", Classification1 = "Property Details", Classification2 = "(NOT CATEGORISED)", Classification3 = "(NOT CATEGORISED)", Name = "Are there any boundary queries?", InputType = InputType.List, MaxPhotosAllowed = 3, IsMandatory = true, IsEnabled = true });
            mConnection.Insert(new EntityLookupAttributeIXDAZO() { ProjectId = 3, ComponentId = "1002018", Classification1 = "Property Details", Classification2 = "(NOT CATEGORISED)", Classification3 = "(NOT CATEGORISED)", Name = "Is there any No-Mans Land?", InputType = InputType.List, MaxPhotosAllowed = 3, IsMandatory = true, IsEnabled = true });
            mConnection.Insert(new EntityLookupAttributeIXDAZO() { ProjectId = 3, ComponentId = "1002019", Classification1 = "Property Details", Classification2 = "(NOT CATEGORISED)", Classification3 = "(NOT CATEGORISED)", Name = "Are there any disabled access requirements?", InputType = InputType.Boolean, MaxPhotosAllowed = 3, IsMandatory = true, IsEnabled = true });
            mConnection.Insert(new EntityLookupAttributeIXDAZO() { ProjectId = 3, ComponentId = "1002020", Classification1 = "Property Details", Classification2 = "(NOT CATEGORISED)", Classification3 = "(NOT CATEGORISED)", Name = "Has a photograph of the Site Sketch Plan been taken?", InputType = InputType.Boolean, MaxPhotosAllowed = 1, IsMandatory = true, IsEnabled = true });
            mConnection.Insert(new EntityLookupAttributeIXDAZO() { ProjectId = 3, ComponentId = "1002021", Classification1 = "Property Details", Classification2 = "(NOT CATEGORISED)", Classification3 = "(NOT CATEGORISED)", Name = "Have photographs of any hand written Site Notes been taken?", InputType = InputType.Boolean, MaxPhotosAllowed = 5, IsMandatory = true, IsEnabled = true });
            // Resident Information starts the 1003 range; its two questions are Text and Boolean,
            // so the value method adds nothing for them.
            mConnection.Insert(new EntityLookupAttributeIXDAZO() { ProjectId = 3, ComponentId = "1003001", Classification1 = "Resident Information", Classification2 = "(NOT CATEGORISED)", Classification3 = "(NOT CATEGORISED)", Name = "Occupant's Name", InputType = InputType.Text, MaxPhotosAllowed = 0, IsMandatory = true, IsEnabled = true });
            mConnection.Insert(new EntityLookupAttributeIXDAZO() { ProjectId = 3, ComponentId = "1003002", Classification1 = "Resident Information", Classification2 = "(NOT CATEGORISED)", Classification3 = "(NOT CATEGORISED)", Name = "Was the occupant present during the survey?", InputType = InputType.Boolean, MaxPhotosAllowed = 0, IsMandatory = true, IsEnabled = true });
            // Closes the bracket opened at the top of the method, after the last of the 31
            // inserts.
            TransEnd();
        } // FillLookupTables_TEST_IXDAZO_AttributeSBS 

        /// <summary>
        /// Adds the fixed answer options for the List-type questions created by
        /// FillLookupTables_TEST_IXDAZO_AttributeSBS. Each row is tied to its question only by the
        /// ComponentId string, so an id that matches no attribute row is still inserted without
        /// complaint. The rows are written inside one TransStart/TransEnd pair, and no step here
        /// deletes earlier rows, so calling this twice adds a second copy of every option.
        /// </summary>
        protected void FillLookupTables_TEST_IXDAZO_ValueSBS() {
            // One bracket covers every option row below, including the 102 generated floor-level
            // rows.
            TransStart();
            {
                // Each brace block declares its own NewData, id and order, which lets every block
                // reuse those names. Every block follows the same pattern: one Insert per array
                // entry, in array order. With this single-entry array, the one option gets
                // ListOrder 1.
                string[] NewData = { "Northvale District Authority" };
                string id = "1001001";
                // order restarts at 1 in each block, so ListOrder counts within one ComponentId
                // and not across the table. order++ hands out the current value before adding one,
                // so the first inserted entry gets 1, the second 2, and so on.
                short order = 1;
                foreach (string s in NewData) {
                    mConnection.Insert(new EntityLookupValueIXDAZO() { ComponentId = id, Name = s, ListOrder = order++ });
                }
            }
            {
                string[] NewData = { "Greenfield Retrofit Group" };
                string id = "1001004";
                short order = 1;
                foreach (string s in NewData) {
                    mConnection.Insert(new EntityLookupValueIXDAZO() { ComponentId = id, Name = s, ListOrder = order++ });
                }
            }
            {
                // Six options, so "Dry and sunny" gets ListOrder 1 and "Foggy" gets 6.
                string[] NewData = { "Dry and sunny", "Dry and cloudy", "Heavy rain", "Light rain", "Hailstones", "Foggy" };
                string id = "1001008";
                short order = 1;
                foreach (string s in NewData) {
                    mConnection.Insert(new EntityLookupValueIXDAZO() { ComponentId = id, Name = s, ListOrder = order++ });
                }
            }
            {
                // Three options for the estate office question, ListOrder 1 to 3, in the order
                // shown.
                string[] NewData = { "Eastgate", "Other (1)", "Other (2)" };
                string id = "1001009";
                short order = 1;
                foreach (string s in NewData) {
                    mConnection.Insert(new EntityLookupValueIXDAZO() { ComponentId = id, Name = s, ListOrder = order++ });
                }
            }
            {
                // Only one ownership option is seeded; it gets ListOrder 1.
                string[] NewData = { "Rented (social)" };
                string id = "1002002";
                short order = 1;
                foreach (string s in NewData) {
                    mConnection.Insert(new EntityLookupValueIXDAZO() { ComponentId = id, Name = s, ListOrder = order++ });
                }
            }
            {
                // Same text as the option under 1001001. Rows with equal Name but different
                // ComponentId are separate options, and each starts at ListOrder 1 in its own
                // block.
                string[] NewData = { "Northvale District Authority" };
                string id = "1002003";
                short order = 1;
                foreach (string s in NewData) {
                    mConnection.Insert(new EntityLookupValueIXDAZO() { ComponentId = id, Name = s, ListOrder = order++ });
                }
            }
            {
                // Six property types, ListOrder 1 to 6; "Flat" gets 3.
                string[] NewData = { "House", "Bungalow", "Flat", "Maisonette", "Single Park Home", "Double Park Home" };
                string id = "1002005";
                short order = 1;
                foreach (string s in NewData) {
                    mConnection.Insert(new EntityLookupValueIXDAZO() { ComponentId = id, Name = s, ListOrder = order++ });
                }
            }
            {
                // Six detachment options in array order, so "Detached" gets 1 and "Enclosed
                // End-Terrace" gets 6.
                string[] NewData = { "Detached", "Semi-Detached", "Mid-Terrace", "End-Terrace", "Enclosed Mid-Terrace", "Enclosed End-Terrace" };
                string id = "1002006";
                short order = 1;
                foreach (string s in NewData) {
                    mConnection.Insert(new EntityLookupValueIXDAZO() { ComponentId = id, Name = s, ListOrder = order++ });
                }
            }
            {
                // This block uses no array: it inserts a fixed first option and then a generated
                // range, sharing one order counter.
                string id = "1002007";
                short order = 1;
                // "Not Applicable" takes ListOrder 1, so it sorts ahead of every number.
                mConnection.Insert(new EntityLookupValueIXDAZO() { ComponentId = id, Name = "Not Applicable", ListOrder = order++ });
                // n runs from 0 to 100 inclusive, which gives 101 rows, and order carries on from
                // 2. For example, "0" gets ListOrder 2, "5" gets 7 and "100" gets 102. Here
                // ListOrder is the number plus two, so Name, not ListOrder, carries the storey
                // value.
                for (int n = 0; n <= 100; n++) mConnection.Insert(new EntityLookupValueIXDAZO() { ComponentId = id, Name = n.ToString(), ListOrder = order++ });
            }
            {
                // Five age bands in date order, from "Pre-1919" at ListOrder 1 to "Post-2000" at
                // 5.
                string[] NewData = { "Pre-1919", "1919-1944", "1945-1964", "1965-1999", "Post-2000" };
                string id = "1002008";
                short order = 1;
                foreach (string s in NewData) {
                    mConnection.Insert(new EntityLookupValueIXDAZO() { ComponentId = id, Name = s, ListOrder = order++ });
                }
            }
            {
                // Eight compass points, clockwise from North: "North" gets 1, "South" 5 and "North
                // west" 8.
                string[] NewData = { "North", "North east", "East", "South east", "South", "South west", "West", "North west" };
                string id = "1002009";
                short order = 1;
                foreach (string s in NewData) {
                    mConnection.Insert(new EntityLookupValueIXDAZO() { ComponentId = id, Name = s, ListOrder = order++ });
                }
            }
            {
                // Sizes from large to small, followed by "None" at ListOrder 4.
                string[] NewData = { "Large", "Medium", "Small", "None" };
                string id = "1002010";
                short order = 1;
                foreach (string s in NewData) {
                    mConnection.Insert(new EntityLookupValueIXDAZO() { ComponentId = id, Name = s, ListOrder = order++ });
                }
            }
            {
                // The same four texts as the front garden block. They are inserted again because
                // each option row belongs to exactly one ComponentId.
                string[] NewData = { "Large", "Medium", "Small", "None" };
                string id = "1002011";
                short order = 1;
                foreach (string s in NewData) {
                    mConnection.Insert(new EntityLookupValueIXDAZO() { ComponentId = id, Name = s, ListOrder = order++ });
                }
            }
            {
                // Counts stored as text. "0" gets ListOrder 1 and "10" gets 11, so ListOrder is
                // the value plus one here, while in the 1002007 block it is the value plus two;
                // the two numeric lists are not interchangeable by ListOrder.
                string[] NewData = { "0", "1", "2", "3", "4", "5", "6", "7", "8", "9", "10" };
                string id = "1002012";
                short order = 1;
                foreach (string s in NewData) {
                    mConnection.Insert(new EntityLookupValueIXDAZO() { ComponentId = id, Name = s, ListOrder = order++ });
                }
            }
            {
                // Three risk levels in rising order, ListOrder 1 to 3.
                string[] NewData = { "Low risk", "Medium risk", "High risk" };
                string id = "1002015";
                short order = 1;
                foreach (string s in NewData) {
                    mConnection.Insert(new EntityLookupValueIXDAZO() { ComponentId = id, Name = s, ListOrder = order++ });
                }
            }
            {
                // Three answers; "Not assessed" comes last with ListOrder 3.
                string[] NewData = { "Yes", "No", "Not assessed" };
                string id = "1002016";
                short order = 1;
                foreach (string s in NewData) {
                    mConnection.Insert(new EntityLookupValueIXDAZO() { ComponentId = id, Name = s, ListOrder = order++ });
                }
            }
            {
                // "No" comes first at ListOrder 1, followed by the sides in the order Front,
                // Right, Left, Rear, which puts "Rear" at 5.
                string[] NewData = { "No", "Front", "Right", "Left", "Rear" };
                string id = "1002017";
                short order = 1;
                foreach (string s in NewData) {
                    mConnection.Insert(new EntityLookupValueIXDAZO() { ComponentId = id, Name = s, ListOrder = order++ });
                }
            }
            {
                // Unlike the boundary list, "Rear" comes third here and the sides are worded "Left
                // side" and "Right side". So "Rear" has ListOrder 3 under this id but 5 under
                // 1002017.
                string[] NewData = { "No", "Front", "Rear", "Left side", "Right side" };
                string id = "1002018";
                short order = 1;
                foreach (string s in NewData) {
                    mConnection.Insert(new EntityLookupValueIXDAZO() { ComponentId = id, Name = s, ListOrder = order++ });
                }
            }
            // Closes the bracket opened at the start of the method, after the last option block.
            TransEnd();
        } // FillLookupTables_TEST_IXDAZO_ValueSBS
    } // DralaVioDatabase
}
