/*
 * Imports schedule-of-rates items for one project into the LookupRateIXDAZO table, then rebuilds
 * the three classification lookup tables from the stored rates. ImportRates first reads the
 * project's component-to-Id map through ToLookupDictionary. It then builds a Rate for each
 * transfer item, using the stored Id when the code is already known. Rate.UpdateFromTransferObject
 * copies the fields and calls Save, which inserts or updates the row. ProcessRates runs
 * separately: it clears the project's classification rows and refills them from the rate table.
 */
using System;
using System.Collections.Generic;
using DralaVio.Access;
using DralaVio.Access.Entities;
using DralaVio.Core.Transfer;
using System.Linq;
using System.Linq.Expressions;

namespace DralaVio.Core
{
	public class ScheduleOfRates
	{
		public int ProjectId { get; protected set; }

		public ScheduleOfRates (int projectId)
		{
			ProjectId = projectId;
		}

		/// <summary>
		/// Codes already stored get their Id and are updated. New codes keep Id 0 and are inserted,
		/// all on the given connection.
		/// </summary>
		public void ImportRates (LifespanSharedConnection connection, IList<TransferSOR> rates)
		{
			// The lookup is read once before the loop and each stored rate is added to it, so a
			// component code repeated within one import updates the row stored for it.
			IDictionary<string, int> lookup = ToLookupDictionary();
			foreach (TransferSOR transfer in rates)
			{
				Rate rate = new Rate(ProjectId);

				if (lookup.ContainsKey(transfer.ComponentCode))
				{
					LifespanLogger.Debug("Updating IXDAZO Rate '" + transfer.ComponentCode + "' for project " + ProjectId);
					rate.Id = lookup[transfer.ComponentCode];
				}
				else
				{
					LifespanLogger.Debug("Adding new IXDAZO Rate '" + transfer.ComponentCode + "' to project " + ProjectId);
				}

				rate.UpdateFromTransferObject(connection, transfer);
				lookup[transfer.ComponentCode] = rate.Id;
			}

		}

		/// <summary>
		/// Row shape for ReadIntoList in ToLookupDictionary. Its property names match the selected
		/// columns Id and ComponentId.
		/// </summary>
		internal class LookupPair {
			public int Id { get; set; }
			public string ComponentId { get; set; }
		}

		/// <summary>
		/// Run this after the rates are stored, since every level is built from LookupRateIXDAZO.
		/// Clearing first keeps a rerun from adding the same combinations twice. Example: rates
		/// (A,B,X), (A,B,Y) and (A,C,'0') give level 1 row A, level 2 rows (A,B) and (A,C), and
		/// level 3 rows (A,B,X), (A,B,Y) and (A,C,'(NOT CATEGORISED)').
		/// </summary>
		public void ProcessRates(LifespanSharedConnection connection) 
		{
			LifespanSimpleDatabaseAccess simpleAccess = LifespanSimpleDatabaseAccess.Create(connection);

			ClearClassifications(connection);

			// Rates with a null Classification1 are left out of all three levels. At the lower
			// levels, a null Classification2 or Classification3 forms its own group.
			simpleAccess.Execute(string.Format (
				"INSERT INTO [LookupClassification1IXDAZO](ProjectId, Classification1) SELECT {0}, Classification1 FROM LookupRateIXDAZO WHERE ProjectId = {0} AND Classification1 IS NOT NULL GROUP BY Classification1", ProjectId));

			simpleAccess.Execute (string.Format (
				"INSERT INTO [LookupClassification2IXDAZO](ProjectId, Classification1, Classification2) SELECT {0}, Classification1, Classification2 FROM LookupRateIXDAZO WHERE ProjectId = {0} AND Classification1 IS NOT NULL GROUP BY Classification1, Classification2", ProjectId));

			simpleAccess.Execute (string.Format (
				"INSERT INTO [LookupClassification3IXDAZO](ProjectId, Classification1, Classification2, Classification3) SELECT {0}, Classification1, Classification2, Classification3 FROM LookupRateIXDAZO WHERE ProjectId = {0} AND Classification1 IS NOT NULL GROUP BY Classification1, Classification2, Classification3", ProjectId));

			// Only the value '0' is relabelled, and only at levels 2 and 3; a Classification1 of
			// '0' stays as it is.
			simpleAccess.Execute(string.Format(
				"UPDATE [LookupClassification3IXDAZO] SET Classification3 = '(NOT CATEGORISED)' WHERE ProjectId = {0} AND Classification3 = '0'", ProjectId));

			simpleAccess.Execute(string.Format(
				"UPDATE [LookupClassification2IXDAZO] SET Classification2 = '(NOT CATEGORISED)' WHERE ProjectId = {0} AND Classification2 = '0'", ProjectId));
		}

		public IDictionary<string, int> ToLookupDictionary ()
		{
			// Maps ComponentId to rate Id for this project. ToDictionary throws if two rows share
			// a ComponentId or if a ComponentId is null.
			return LifespanSimpleDatabaseAccess.Create().ReadIntoList<LookupPair>("SELECT Id, ComponentId FROM LookupRateIXDAZO WHERE ProjectId = " + ProjectId).ToDictionary(k => k.ComponentId, v => v.Id);
		}

		private void ClearClassifications(LifespanSharedConnection connection)
		{
			LifespanTableAccess<EntityLookupClassification1IXDAZO> access1 = LifespanTableAccess<EntityLookupClassification1IXDAZO>.Create(connection);
			access1.Delete (d => d.ProjectId == ProjectId);

			LifespanTableAccess<EntityLookupClassification2IXDAZO> access2 = LifespanTableAccess<EntityLookupClassification2IXDAZO>.Create(connection);
			access2.Delete (d => d.ProjectId == ProjectId);

			LifespanTableAccess<EntityLookupClassification3IXDAZO> access3 = LifespanTableAccess<EntityLookupClassification3IXDAZO>.Create(connection);
			access3.Delete (d => d.ProjectId == ProjectId);
		}


		/// <summary>
		/// Save writes Title into the entity's Description column and does not write
		/// Classification4, Classification5 or Description.
		/// </summary>
		public class Rate
		{
			public Rate(int projectId) {
				ProjectId = projectId;
			}

			internal Rate(EntityLookupRateIXDAZO entity)
			{
				this.Id = entity.Id;
				this.Description = entity.Description;
				this.Title = String.Empty;
				this.Classification1 = entity.Classification1;
				this.Classification2 = entity.Classification2;
				this.Classification3 = entity.Classification3;
				this.Classification4 = string.Empty;
				this.Classification5 = string.Empty;
				this.UOM = entity.UOM;
				this.ComponentCode = entity.ComponentId;
				this.ContractRate = (decimal)entity.AdjustedRate;
			}

			public string ComponentCode { get; set; }
			public string Classification1 { get; set; }
			public string Classification2 { get; set; }
			public string Classification3 { get; set; }
			public string Classification4 { get; set; }
			public string Classification5 { get; set; }
			public string Title { get; set; }
			public string Description { get; set; }
			public string UOM { get; set; }
			public decimal ContractRate { get; set; }	
			public int Id { get; set; }
			public int ProjectId { get; set; }

			public void Save(LifespanSharedConnection connection)
			{
				LifespanTableAccess<EntityLookupRateIXDAZO> access = LifespanTableAccess<EntityLookupRateIXDAZO>.Create(connection);

				EntityLookupRateIXDAZO entity = new EntityLookupRateIXDAZO();

				entity.AdjustedRate = (float)this.ContractRate;
				entity.Classification1 = this.Classification1;
				entity.Classification2 = this.Classification2;
				entity.Classification3 = this.Classification3;
				entity.ComponentId = this.ComponentCode;
				entity.Description = this.Title;
				entity.ProjectId = this.ProjectId;
				entity.UOM = this.UOM;
				entity.Id = this.Id;

				// Id 0 marks a rate not yet stored. After Insert, entity.Id is copied back, so the
				// Rate and ImportRates's lookup carry the stored Id.
				if (entity.Id == 0)
				{
					access.Insert(entity);
					this.Id = entity.Id;
				}
				else
				{
					access.Update(entity);
				}

			}

			/// <summary>
			/// The transfer object's Classification fills Classification1. Because it saves at the
			/// end, a new rate has its Id set when this returns.
			/// </summary>
			public void UpdateFromTransferObject(LifespanSharedConnection connection, TransferSOR obj)
			{
				this.ComponentCode = obj.ComponentCode;
				this.Classification1 = obj.Classification;
				this.Classification2 = obj.Classification2;
				this.Classification3 = obj.Classification3;
				this.Classification4 = obj.Classification4;
				this.Classification5 = obj.Classification5;
				this.Title = obj.Title;
				this.UOM = obj.UOM;
				this.Description = obj.Description;
				this.ContractRate = obj.ContractRate;
				this.Save(connection);
			}
		
		}

	}
}
