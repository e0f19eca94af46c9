/*
 * Defines numbered module identifiers and three access levels that can be paired with them.
 */
namespace DralaVio.Core.Modules
{
    /// <summary>
    /// Values rise from none at 0 to FullAccessWithData at 2.
    /// </summary>
    public enum ModuleAccessEnum
    {
        NoAccess = 0,
        FullAccess = 1,
        FullAccessWithData = 2
    }

    /// <summary>
    /// Values are explicit and contiguous from 0 to 30, so inserting a member would shift any
    /// stored or transmitted numbers.
    /// </summary>
    public enum ModuleEnum
    {
        Residence_TenantProfile = 0,
        Residence_TenantChoicesKB = 1,
        Residence_TenantChoicesED = 2,
        Residence_WhiteGoods = 3,
        Residence_DisabledAdaptations = 4,
        Residence_PreEntry = 5,
        Residence_Contractor = 6,
        Residence_Staff = 7,

        Programme_Programme = 8,
        Programme_Monitoring = 9,
        Programme_EOT = 10,

        SOR_PreStart = 11,
        SOR_Survey = 12,
        SOR_Works = 13,
        SOR_Validation = 14,

        Quality_Handover = 15,
        Quality_Defects = 16,

        HS_Accidents = 17,
        HS_Audit = 18,

        PropertyAddress = 19,
        PropertyAttribute = 20,

        DecentHomes = 21,

        WHQS = 22,

        SHQS = 23,

        Energy = 24,

        Asbestos = 25,

        Fire = 26,

        Attachment = 27,

        /// <summary>
        /// These aliases reuse existing values, so ATTRIBUTES equals PropertyAttribute (20) and
        /// RDSAP equals Energy (24). Enum.ToString on a shared value may return either name, so
        /// comparisons should use the value, not the string.
        /// </summary>
        ATTRIBUTES = PropertyAttribute,
        DECENT_HOMES = DecentHomes,
        RDSAP = Energy,
        FRA = Fire,
        ATTACHMENTS = Attachment,
        /// <summary>
        /// New numbering resumes at 28 after Attachment (27), because the alias lines above add no
        /// values of their own.
        /// </summary>
        OCCUPANCY = 28,
        WMH = 29,
        SURVEY_DETAILS = 30
    }
}
