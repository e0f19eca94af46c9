/*
 * Fills three lookup tables of this partial database class with fixed test rows, using one Insert
 * on the shared mConnection field for each row. The tenant-choice method writes 42 catalogue
 * entries grouped by category, and each entry names an image file. The project method writes three
 * project rows. The assign-to method writes 690 rows that link UPRN strings to room or area names.
 * The last two methods place their inserts between TransStart and TransEnd, while the
 * tenant-choice method makes neither call. None of the methods reads or clears a table before
 * adding rows to it.
 */
using System;

#region Entities/Tenant
using DralaVio.Access.Entities;
#endregion

using SQLite;

namespace DralaVio.Access
{
	internal partial class DralaVioDatabase : IDisposable
	{
		/// <summary>
		/// Inserts 42 rows in seven category blocks: Facias 6, Worktops 6, Handles 4, Paint 8,
		/// Flooring 6, Tiles 6 and Wet Room Flooring 6. ChoiceId runs from 1 to 42 across the whole
		/// method, but ListOrder restarts at 1 in each category, so ListOrder orders entries within
		/// a category and ChoiceId stays unique across all of them. A fifth Handle appended at the
		/// end would take ChoiceId 43 and ListOrder 5.
		/// </summary>
		protected void FillLookupTables_TEST_TenantChoiceKB()
		{
			// The variable gets a fresh object before every Insert, so no two inserts share a row
			// object.
			EntityLookupTenantChoiceKB newRec = null;

			// FileName follows the pattern TenantChoices_, then the category, then the description
			// without spaces, then .jpg. Both FileName and Description are stored as written, and
			// nothing here checks that the image exists.
			newRec = new EntityLookupTenantChoiceKB() { ChoiceId = 1, Category = "Facias", ListOrder = 1, FileName = "TenantChoices_Facias_White.jpg", Description = "White" };
			mConnection.Insert(newRec);
			newRec = new EntityLookupTenantChoiceKB() { ChoiceId = 2, Category = "Facias", ListOrder = 2, FileName = "TenantChoices_Facias_Maple.jpg", Description = "Maple" };
			mConnection.Insert(newRec);
			newRec = new EntityLookupTenantChoiceKB() { ChoiceId = 3, Category = "Facias", ListOrder = 3, FileName = "TenantChoices_Facias_Beech.jpg", Description = "Beech" };
			mConnection.Insert(newRec);
			newRec = new EntityLookupTenantChoiceKB() { ChoiceId = 4, Category = "Facias", ListOrder = 4, FileName = "TenantChoices_Facias_Oak.jpg", Description = "Oak" };
			mConnection.Insert(newRec);
			newRec = new EntityLookupTenantChoiceKB() { ChoiceId = 5, Category = "Facias", ListOrder = 5, FileName = "TenantChoices_Facias_Walnut.jpg", Description = "Walnut" };
			mConnection.Insert(newRec);
			newRec = new EntityLookupTenantChoiceKB() { ChoiceId = 6, Category = "Facias", ListOrder = 6, FileName = "TenantChoices_Facias_Cream.jpg", Description = "Cream" };
			mConnection.Insert(newRec);

// Worktops take ChoiceId 7 to 12, straight after the six Facias, and ListOrder starts again at 1.
newRec = new EntityLookupTenantChoiceKB() { ChoiceId = 7, Category = "Worktops", ListOrder = 1, FileName = "TenantChoices_Worktops_AticosGold.jpg", Description = "Aticos Gold" };
mConnection.Insert(newRec);
newRec = new EntityLookupTenantChoiceKB() { ChoiceId = 8, Category = "Worktops", ListOrder = 2, FileName = "TenantChoices_Worktops_Patmos.jpg", Description = "Patmos" };
mConnection.Insert(newRec);
newRec = new EntityLookupTenantChoiceKB() { ChoiceId = 9, Category = "Worktops", ListOrder = 3, FileName = "TenantChoices_Worktops_BlackSlate.jpg", Description = "Black Slate" };
mConnection.Insert(newRec);
newRec = new EntityLookupTenantChoiceKB() { ChoiceId = 10, Category = "Worktops", ListOrder = 4, FileName = "TenantChoices_Worktops_Granite.jpg", Description = "Granite" };
mConnection.Insert(newRec);
newRec = new EntityLookupTenantChoiceKB() { ChoiceId = 11, Category = "Worktops", ListOrder = 5, FileName = "TenantChoices_Worktops_MarylandFonce.jpg", Description = "Maryland Fonce" };
mConnection.Insert(newRec);
newRec = new EntityLookupTenantChoiceKB() { ChoiceId = 12, Category = "Worktops", ListOrder = 6, FileName = "TenantChoices_Worktops_BeechBlock.jpg", Description = "Beech Block" };
mConnection.Insert(newRec);
			
			// Handles is the shortest block, with four entries, so the next category begins at
			// ChoiceId 17.
			newRec = new EntityLookupTenantChoiceKB() { ChoiceId = 13, Category = "Handles", ListOrder = 1, FileName = "TenantChoices_Handles_SatinTubular.jpg", Description = "Satin Tubular" };
			mConnection.Insert(newRec);
			newRec = new EntityLookupTenantChoiceKB() { ChoiceId = 14, Category = "Handles", ListOrder = 2, FileName = "TenantChoices_Handles_SatinDimpled.jpg", Description = "Satin Dimpled" };
			mConnection.Insert(newRec);
			newRec = new EntityLookupTenantChoiceKB() { ChoiceId = 15, Category = "Handles", ListOrder = 3, FileName = "TenantChoices_Handles_SatinArched.jpg", Description = "Satin Arched" };
			mConnection.Insert(newRec);
			newRec = new EntityLookupTenantChoiceKB() { ChoiceId = 16, Category = "Handles", ListOrder = 4, FileName = "TenantChoices_Handles_SatinMitred.jpg", Description = "Satin Mitred" };
			mConnection.Insert(newRec);

// Paint is one category split into two groups by a blank line, so ChoiceId runs 17 to 24 and
// ListOrder runs 1 to 8 across both groups.
newRec = new EntityLookupTenantChoiceKB() { ChoiceId = 17, Category = "Paint", ListOrder = 1, FileName = "TenantChoices_Paint_PearlGrey.jpg", Description = "Pearl Grey" };
mConnection.Insert(newRec);
newRec = new EntityLookupTenantChoiceKB() { ChoiceId = 18, Category = "Paint", ListOrder = 2, FileName = "TenantChoices_Paint_BlossomWhite.jpg", Description = "Blossom White" };
mConnection.Insert(newRec);
newRec = new EntityLookupTenantChoiceKB() { ChoiceId = 19, Category = "Paint", ListOrder = 3, FileName = "TenantChoices_Paint_Gardenia.jpg", Description = "Gardenia" };
mConnection.Insert(newRec);
newRec = new EntityLookupTenantChoiceKB() { ChoiceId = 20, Category = "Paint", ListOrder = 4, FileName = "TenantChoices_Paint_Magnolia.jpg", Description = "Magnolia" };
mConnection.Insert(newRec);
newRec = new EntityLookupTenantChoiceKB() { ChoiceId = 21, Category = "Paint", ListOrder = 5, FileName = "TenantChoices_Paint_White.jpg", Description = "White" };
mConnection.Insert(newRec);
newRec = new EntityLookupTenantChoiceKB() { ChoiceId = 22, Category = "Paint", ListOrder = 6, FileName = "TenantChoices_Paint_NaturalHessian.jpg", Description = "Natural Hessian" };
mConnection.Insert(newRec);

// Still Paint: ListOrder carries on at 7 and 8 from the group above rather than restarting.
newRec = new EntityLookupTenantChoiceKB() { ChoiceId = 23, Category = "Paint", ListOrder = 7, FileName = "TenantChoices_Paint_NaturalCalico.jpg", Description = "Natural Calico" };
mConnection.Insert(newRec);
newRec = new EntityLookupTenantChoiceKB() { ChoiceId = 24, Category = "Paint", ListOrder = 8, FileName = "TenantChoices_Paint_AppleWhite.jpg", Description = "Apple White" };
mConnection.Insert(newRec);

// Flooring restarts ListOrder at 1 and uses ChoiceId 25 to 30.
newRec = new EntityLookupTenantChoiceKB() { ChoiceId = 25, Category = "Flooring", ListOrder = 1, FileName = "TenantChoices_Flooring_Bone.jpg", Description = "Bone" };
mConnection.Insert(newRec);
newRec = new EntityLookupTenantChoiceKB() { ChoiceId = 26, Category = "Flooring", ListOrder = 2, FileName = "TenantChoices_Flooring_Savannah.jpg", Description = "Savannah" };
mConnection.Insert(newRec);
newRec = new EntityLookupTenantChoiceKB() { ChoiceId = 27, Category = "Flooring", ListOrder = 3, FileName = "TenantChoices_Flooring_Biscuit.jpg", Description = "Biscuit" };
mConnection.Insert(newRec);
newRec = new EntityLookupTenantChoiceKB() { ChoiceId = 28, Category = "Flooring", ListOrder = 4, FileName = "TenantChoices_Flooring_Cloud.jpg", Description = "Cloud" };
mConnection.Insert(newRec);
newRec = new EntityLookupTenantChoiceKB() { ChoiceId = 29, Category = "Flooring", ListOrder = 5, FileName = "TenantChoices_Flooring_Black.jpg", Description = "Black" };
mConnection.Insert(newRec);
newRec = new EntityLookupTenantChoiceKB() { ChoiceId = 30, Category = "Flooring", ListOrder = 6, FileName = "TenantChoices_Flooring_Blue.jpg", Description = "Blue" };
mConnection.Insert(newRec);

// Tiles use ChoiceId 31 to 36. The Description "White" also appears under Facias and under Paint,
// so a row is identified only by ChoiceId or by Category together with Description.
newRec = new EntityLookupTenantChoiceKB() { ChoiceId = 31, Category = "Tiles", ListOrder = 1, FileName = "TenantChoices_Tiles_Barley.jpg", Description = "Barley" };
mConnection.Insert(newRec);
newRec = new EntityLookupTenantChoiceKB() { ChoiceId = 32, Category = "Tiles", ListOrder = 2, FileName = "TenantChoices_Tiles_Buttermilk.jpg", Description = "Buttermilk" };
mConnection.Insert(newRec);
newRec = new EntityLookupTenantChoiceKB() { ChoiceId = 33, Category = "Tiles", ListOrder = 3, FileName = "TenantChoices_Tiles_BlackSpeckle.jpg", Description = "Black Speckle" };
mConnection.Insert(newRec);
newRec = new EntityLookupTenantChoiceKB() { ChoiceId = 34, Category = "Tiles", ListOrder = 4, FileName = "TenantChoices_Tiles_SmokeGreyField.jpg", Description = "Smoke Grey Field" };
mConnection.Insert(newRec);
newRec = new EntityLookupTenantChoiceKB() { ChoiceId = 35, Category = "Tiles", ListOrder = 5, FileName = "TenantChoices_Tiles_White.jpg", Description = "White" };
mConnection.Insert(newRec);
newRec = new EntityLookupTenantChoiceKB() { ChoiceId = 36, Category = "Tiles", ListOrder = 6, FileName = "TenantChoices_Tiles_SpeckleCream.jpg", Description = "Speckle Cream" };
mConnection.Insert(newRec);

// The category name contains spaces but the file-name segment leaves them out, so neither value
// can be built from the other by plain concatenation. ChoiceId 42 is the last value used.
newRec = new EntityLookupTenantChoiceKB() { ChoiceId = 37, Category = "Wet Room Flooring", ListOrder = 1, FileName = "TenantChoices_WetRoomFlooring_Cascade.jpg", Description = "Cascade" };
mConnection.Insert(newRec);
newRec = new EntityLookupTenantChoiceKB() { ChoiceId = 38, Category = "Wet Room Flooring", ListOrder = 2, FileName = "TenantChoices_WetRoomFlooring_Reef.jpg", Description = "Reef" };
mConnection.Insert(newRec);
newRec = new EntityLookupTenantChoiceKB() { ChoiceId = 39, Category = "Wet Room Flooring", ListOrder = 3, FileName = "TenantChoices_WetRoomFlooring_Gull.jpg", Description = "Gull" };
mConnection.Insert(newRec);
newRec = new EntityLookupTenantChoiceKB() { ChoiceId = 40, Category = "Wet Room Flooring", ListOrder = 4, FileName = "TenantChoices_WetRoomFlooring_Marlin.jpg", Description = "Marlin" };
mConnection.Insert(newRec);
newRec = new EntityLookupTenantChoiceKB() { ChoiceId = 41, Category = "Wet Room Flooring", ListOrder = 5, FileName = "TenantChoices_WetRoomFlooring_Shark.jpg", Description = "Shark" };
mConnection.Insert(newRec);
newRec = new EntityLookupTenantChoiceKB() { ChoiceId = 42, Category = "Wet Room Flooring", ListOrder = 6, FileName = "TenantChoices_WetRoomFlooring_Tide.jpg", Description = "Tide" };
mConnection.Insert(newRec);
		}
		
		/// <summary>
		/// Writes three project rows with ProjectId 1 to 3, each holding a group, a project name
		/// and a contractor name as fixed text.
		/// </summary>
		protected void FillLookupTables_TEST_IXDAZO_Project()
		{
			// Paired with TransEnd below, with the inserts running between the two calls. An
			// exception from Insert leaves the method before TransEnd is reached.
			TransStart();
			
			EntityLookupProjectIXDAZO newRec = null;
			newRec = new EntityLookupProjectIXDAZO() { ProjectId = 1, ProjectGroup = "Planned 2017 KB", ProjectName = "DW Oxford Lot 3", ContractorName = "DW" };
			mConnection.Insert(newRec);
			newRec = new EntityLookupProjectIXDAZO() { ProjectId = 2, ProjectGroup = "Cyclical 2017 KB", ProjectName = "DW [Town] Lot 2", ContractorName = "DW" };
			mConnection.Insert(newRec);
			newRec = new EntityLookupProjectIXDAZO() { ProjectId = 3, ProjectGroup = "Example District Authority", ProjectName = "Environmental Works", ContractorName = "Sample Contractors Co" };
			mConnection.Insert(newRec);
			
			TransEnd();
		}
		
		/// <summary>
		/// Builds the assign-to rows with a counter i from 1 to 100 split into three ranges. Keys
		/// TEST1 to TEST50 get ten interior names each (500 rows), and ten fixed keys for i 51 to
		/// 60 get seven external names each (70 rows). Keys TEST61 to TEST100 get Garage and two
		/// sheds each (120 rows), making 690 rows in all, and no key receives rows from two ranges.
		/// </summary>
		protected void FillLookupTables_TEST_IXDAZO_AssignTo()
		{
			TransStart();
			
			EntityLookupAssignToIXDAZO newRec = null;
			// Holds the current UPRN, and each loop sets it before the first insert of every
			// iteration.
			string testUPRN = String.Empty;

			// The counter only builds the key, so i = 7 gives "TEST7". Concatenation uses the
			// int's default formatting, so keys have no leading zeros and "TEST10" sorts before
			// "TEST2" when compared as text.
			for (int i = 1; i <= 50; i++)
			{
				testUPRN = "TEST" + i;
				
				// Interior
				newRec = new EntityLookupAssignToIXDAZO() { UPRN = testUPRN, AssignTo = "Bathroom" }; 
				// Each iteration inserts the same ten names in the same order, from Bathroom to
				// Roof Room, so every key from TEST1 to TEST50 ends up with an identical set.
				mConnection.Insert(newRec);
				newRec = new EntityLookupAssignToIXDAZO() { UPRN = testUPRN, AssignTo = "Kitchen" }; 
				mConnection.Insert(newRec);				
				newRec = new EntityLookupAssignToIXDAZO() { UPRN = testUPRN, AssignTo = "Dining Room" }; 
				mConnection.Insert(newRec);
				newRec = new EntityLookupAssignToIXDAZO() { UPRN = testUPRN, AssignTo = "Living Room" }; 
				mConnection.Insert(newRec);
				newRec = new EntityLookupAssignToIXDAZO() { UPRN = testUPRN, AssignTo = "Bedroom (1)" }; 
				mConnection.Insert(newRec);
				newRec = new EntityLookupAssignToIXDAZO() { UPRN = testUPRN, AssignTo = "Bedroom (2)" }; 
				mConnection.Insert(newRec);
				newRec = new EntityLookupAssignToIXDAZO() { UPRN = testUPRN, AssignTo = "Bedroom (3)" }; 
				mConnection.Insert(newRec);
				newRec = new EntityLookupAssignToIXDAZO() { UPRN = testUPRN, AssignTo = "Bedroom (4)" }; 
				mConnection.Insert(newRec);
				newRec = new EntityLookupAssignToIXDAZO() { UPRN = testUPRN, AssignTo = "Bedroom (5)" }; 
				mConnection.Insert(newRec);
				newRec = new EntityLookupAssignToIXDAZO() { UPRN = testUPRN, AssignTo = "Roof Room" }; 
				mConnection.Insert(newRec);
			}
			
			// Here i only picks one of ten fixed keys, and the chain below has a branch for every
			// value from 51 to 60. If the range were widened without adding a branch, testUPRN
			// would keep its previous value, so i = 61 would write a second set of rows for the
			// key used at 60.
			for (int i = 51; i <= 60; i++)
			{
				// The keys are literal strings stored exactly as written, and nothing here parses
				// or checks their pipe-separated parts.
				if (i == 51)
					testUPRN = "DW|00311|00053";
				else if (i == 52)
					testUPRN = "DW|00389|00114";
				else if (i == 53)
					testUPRN = "DW|00389|00116";
				else if (i == 54)
					testUPRN = "DW|00389|00122";
				else if (i == 55)
					testUPRN = "DW|00389|00128";
				else if (i == 56)
					testUPRN = "DW|00389|00134";
				else if (i == 57)
					testUPRN = "DW|00389|00136";
				else if (i == 58)
					testUPRN = "DW|00389|00140";
				else if (i == 59)
					testUPRN = "DW|01483|00001";
				else if (i == 60)
					testUPRN = "DW|01483|00003";					
						
			    // External
				newRec = new EntityLookupAssignToIXDAZO() { UPRN = testUPRN, AssignTo = "Front Garden" }; 
				// Each key gets seven external names, from Front Garden to Public Footpath, giving
				// 10 × 7 = 70 rows.
				mConnection.Insert(newRec);
				newRec = new EntityLookupAssignToIXDAZO() { UPRN = testUPRN, AssignTo = "Rear Garden" }; 
				mConnection.Insert(newRec);
				newRec = new EntityLookupAssignToIXDAZO() { UPRN = testUPRN, AssignTo = "Front Path" }; 
				mConnection.Insert(newRec);
				newRec = new EntityLookupAssignToIXDAZO() { UPRN = testUPRN, AssignTo = "Side Path" }; 
				mConnection.Insert(newRec);
				newRec = new EntityLookupAssignToIXDAZO() { UPRN = testUPRN, AssignTo = "Rear Path" }; 
				mConnection.Insert(newRec);
				newRec = new EntityLookupAssignToIXDAZO() { UPRN = testUPRN, AssignTo = "External Fabric" }; 
				mConnection.Insert(newRec);
				newRec = new EntityLookupAssignToIXDAZO() { UPRN = testUPRN, AssignTo = "Public Footpath" }; 
				mConnection.Insert(newRec);
			}				

			// The TEST numbering resumes at 61, so these keys never coincide with TEST1 to TEST50
			// from the first loop.
			for (int i = 61; i <= 100; i++)
			{
				// For example, i = 61 gives "TEST61", which receives only Garage, Shed (1) and
				// Shed (2): three rows per key.
				testUPRN = "TEST" + i;	
				
				newRec = new EntityLookupAssignToIXDAZO() { UPRN = testUPRN, AssignTo = "Garage" }; 
				mConnection.Insert(newRec);
				newRec = new EntityLookupAssignToIXDAZO() { UPRN = testUPRN, AssignTo = "Shed (1)" }; 
				mConnection.Insert(newRec);
				newRec = new EntityLookupAssignToIXDAZO() { UPRN = testUPRN, AssignTo = "Shed (2)" }; 
				mConnection.Insert(newRec);
			}
			
			// Closes the pair opened by TransStart, and is reached only if all 690 inserts finish
			// without an exception.
			TransEnd();
		}		
	}
}
