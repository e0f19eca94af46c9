/*
 * Lists a project's addresses that still hold unsynced local work, and records which modules the
 * work belongs to. FindChanges runs one SQL query over the address, attachment, variation and four
 * form tables and maps each row to RowModifiedResult. It then re-applies the same tests in code to
 * build a ModifiedAddress for each qualifying row. Address edits set HasAddressChanged, variations
 * and forms add a ModuleEnum entry, and attachments only cause the address to be included.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using DralaVio.Access;
using DralaVio.Core.Modules;

namespace DralaVio.Core
{
    /// <summary>
    /// One address with pending local work: HasAddressChanged covers the address row itself, and
    /// ModifiedModules lists the variation or form modules involved.
    /// </summary>
    public class ModifiedAddress
    {
        internal ModifiedAddress(string uprn, string address, bool hasChanged)
        {
            this.UPRN = uprn;
            this.AddressLine = address;
            this.HasAddressChanged = hasChanged;
            this.ModifiedModules = new List<ModuleEnum>();
        }

        public string UPRN { get; private set; }
        public string AddressLine { get; private set; }
        public string FormattedAddress { get { return String.Format("{0} ({1})", this.AddressLine, this.UPRN); } }
        public bool HasAddressChanged { get; private set; }

        public List<ModuleEnum> ModifiedModules { get; set; }
    }

    public class ModifiedAddresses
    {
        /// <summary>
        /// Private, so instances come only from FindChanges.
        /// </summary>
        private ModifiedAddresses()
        {
            this.Addresses = new List<ModifiedAddress>();
        }

        /// <summary>
        /// True once FindChanges has added at least one address.
        /// </summary>
        public bool HasChanges { get { return this.Addresses.Count > 0; } }

        public IList<ModifiedAddress> Addresses { get; set; }

        /// <summary>
        /// Reads the project's addresses that have anything unsynced, then re-checks each condition
        /// in code to build the module list.
        /// </summary>
        public static ModifiedAddresses FindChanges(int projectId)
        {
            var result = new ModifiedAddresses();
            var access = LifespanSimpleDatabaseAccess.Create();

            // The V subquery counts WorkIXDAZO rows never synced or changed after their last sync.
            // In the A subquery, COUNT of a column counts only non-null values, so Modified counts
            // attachments with ModifiedOn and Downloaded those with LastSyncDate. A null
            // PropertyId from a form join means the address has no such form.
            var data = access.ReadIntoList<RowModifiedResult>(
                @"
SELECT  P.UPRN, P.Address1, P.Address2, P.Address3, P.Address4, P.Postcode, 
        P.ModifiedOn, P.LastSyncDate,
        V.Changes AS VariationCount,
        A.TotalAttachments AS HasAttachments, A.Modified AS AttachmentsModified, A.Downloaded AS AttachmentsDownloaded,
        FTC.PropertyId AS HasFormTenantChoice, FTC.ModifiedOn AS FormTCModified, FTC.LastSyncDate AS FormTCDownloaded,
        FTD.PropertyId AS HasFormTenantDetails, FTD.ModifiedOn AS FormTDModified, FTD.LastSyncDate AS FormTDDownloaded,
        FPE.PropertyId AS HasFormPreEntry, FPE.ModifiedOn AS FormPEModified, FPE.LastSyncDate AS FormPEDownloaded,
        FDA.PropertyId AS HasFormDisabledAdapt, FDA.ModifiedOn AS FormDAModified, FDA.LastSyncDate AS FormDADownloaded
    FROM Address P
    LEFT JOIN 
    (
        SELECT A.PropertyId, COUNT(A.ModifiedOn) AS Modified, COUNT(A.LastSyncDate) AS Downloaded, COUNT(A.PropertyId) As TotalAttachments
            FROM Attachment A
            GROUP BY A.PropertyId
    ) A ON A.PropertyId = P.Id
    LEFT JOIN
    (
        SELECT COUNT(W.UPRN) AS Changes, W.ProjectId, W.UPRN
            FROM WorkIXDAZO W
            WHERE W.ProjectId = " + projectId + @" AND (W.LastSyncDate IS NULL OR W.ModifiedOn > W.LastSyncDate)
            GROUP BY W.UPRN, W.ProjectId
    ) V ON V.ProjectId = P.ProjectId AND P.UPRN = V.UPRN
    LEFT JOIN TenantChoiceKB FTC ON FTC.PropertyId = P.Id
    LEFT JOIN PreEntry FPE ON FPE.PropertyId = P.Id
    LEFT JOIN DisabledAdaptations FDA ON FDA.PropertyId = P.Id
    LEFT JOIN TenantDetails FTD ON FTD.PropertyId = P.Id
    WHERE P.ProjectId = " + projectId + @" AND (
        P.ModifiedOn IS NOT NULL OR P.LastSyncDate IS NULL 
        OR (V.Changes IS NOT NULL AND V.Changes > 0)
        OR (A.Modified > 0 OR A.Downloaded < A.TotalAttachments)
        OR (FTC.PropertyId IS NOT NULL AND (FTC.ModifiedOn IS NOT NULL OR FTC.LastSyncDate IS NULL))
        OR (FTD.PropertyId IS NOT NULL AND (FTD.ModifiedOn IS NOT NULL OR FTD.LastSyncDate IS NULL))
        OR (FPE.PropertyId IS NOT NULL AND (FPE.ModifiedOn IS NOT NULL OR FPE.LastSyncDate IS NULL))   
        OR (FDA.PropertyId IS NOT NULL AND (FDA.ModifiedOn IS NOT NULL OR FDA.LastSyncDate IS NULL))
    )
    ");

            foreach (var row in data)
            {
                // True for an address never synced or edited since; this alone decides
                // HasAddressChanged.
                bool hasModifications = (!row.LastSyncDate.HasValue || row.ModifiedOn.HasValue);
                var item = new ModifiedAddress(row.UPRN, row.ToSingleLineAddress(), hasModifications);
                bool include = hasModifications;

                // Variations add SOR_PreStart. Example: VariationCount 2 on an otherwise synced
                // address gives HasAddressChanged false and modules [SOR_PreStart], and the
                // address is included.
                if (row.VariationCount.HasValue && (row.VariationCount ?? 0) > 0)
                {
                    item.ModifiedModules.Add(ModuleEnum.SOR_PreStart);
                    include = true;
                }

                // Attachments include the address without adding a module. Example: 3 attachments,
                // 2 downloaded, 0 modified gives 2 < 3, so it is included; with no attachments all
                // three are null and compare as 0.
                if ((row.AttachmentsModified ?? 0) > 0 || (row.AttachmentsDownloaded ?? 0) < (row.HasAttachments ?? 0))
                {
                    include = true;
                }

                //Check Forms
                if ((row.HasFormTenantChoice ?? 0) > 0 && (!row.FormTCDownloaded.HasValue || row.FormTCModified.HasValue))
                {
                    // A form counts when its row exists (joined PropertyId above 0) and it was
                    // never synced or has ModifiedOn set. Only whether those columns are null
                    // matters, and the same rule repeats for the three forms below.
                    item.ModifiedModules.Add(ModuleEnum.Residence_TenantChoicesKB);
                    include = true;
                }

                if ((row.HasFormTenantDetails ?? 0) > 0 && (!row.FormTDDownloaded.HasValue || row.FormTDModified.HasValue))
                {
                    item.ModifiedModules.Add(ModuleEnum.Residence_TenantProfile);
                    include = true;
                }

                if ((row.HasFormPreEntry ?? 0) > 0 && (!row.FormPEDownloaded.HasValue || row.FormPEModified.HasValue))
                {
                    item.ModifiedModules.Add(ModuleEnum.Residence_PreEntry);
                    include = true;
                }

                if ((row.HasFormDisabledAdapt ?? 0) > 0 && (!row.FormDADownloaded.HasValue || row.FormDAModified.HasValue))
                {
                    item.ModifiedModules.Add(ModuleEnum.Residence_DisabledAdaptations);
                    include = true;
                }

                if (include)
                {
                    result.Addresses.Add(item);
                }
            }

            return result;
        }

        /// <summary>
        /// Column shape for the query; the Has* and Form* columns are nullable because the left
        /// joins give null when nothing matches.
        /// </summary>
        public class RowModifiedResult
        {
            public string UPRN { get; set; }
            public string Address1 { get; set; }
            public string Address2 { get; set; }
            public string Address3 { get; set; }
            public string Address4 { get; set; }
            public string Postcode { get; set; }

            public DateTime? ModifiedOn { get; set; }
            public DateTime? LastSyncDate { get; set; }
            public int? VariationCount { get; set; }
            public int? HasAttachments { get; set; }
            public int? AttachmentsModified { get; set; }
            public int? AttachmentsDownloaded { get; set; }

            public int? HasFormTenantChoice { get; set; }
            public int? FormTCModified { get; set; }
            public int? FormTCDownloaded { get; set; }

            public int? HasFormTenantDetails { get; set; }
            public int? FormTDModified { get; set; }
            public int? FormTDDownloaded { get; set; }

            public int? HasFormPreEntry { get; set; }
            public int? FormPEModified { get; set; }
            public int? FormPEDownloaded { get; set; }

            public int? HasFormDisabledAdapt { get; set; }
            public int? FormDAModified { get; set; }
            public int? FormDADownloaded { get; set; }

            //Helper methods

            public string ToSingleLineAddress()
            {
                // Address1 and the postcode are always written, and blank middle lines are
                // skipped. Example: Address1 "A", Address2 blank, Address3 "C", Address4 null,
                // Postcode "P" gives "A, C, P"; a blank postcode leaves a trailing ", ".
                StringBuilder b = new StringBuilder();

                b.Append(this.Address1);
                if (!String.IsNullOrWhiteSpace(this.Address2))
                {
                    b.Append(", ");
                    b.Append(this.Address2);
                }
                if (!String.IsNullOrWhiteSpace(this.Address3))
                {
                    b.Append(", ");
                    b.Append(this.Address3);
                }
                if (!String.IsNullOrWhiteSpace(this.Address4))
                {
                    b.Append(", ");
                    b.Append(this.Address4);
                }
                b.Append(", ");
                b.Append(this.Postcode);
                return b.ToString();
            }
        }
    }
}
