/*
 * Names the app's modules as fixed strings of the form "project - area - name", all lower case
 * with " - " between parts; for example Programme_EOT is "project - programme - extensions of
 * time". GeneralInformation is the only two-part value, "project - general".
 */
namespace DralaVio.Access.Entities
{
    /// <summary>
    /// Fields are static but neither const nor readonly, so they can be reassigned at run time and
    /// cannot be used as switch case labels or attribute arguments.
    /// </summary>
    public static class ModuleName
    {
        public static string Residence_PreEntry = "project - residence - pre-entry survey";
        public static string Residence_TenantProfile = "project - residence - tenant profile";
        public static string Residence_TenantChoicesKB = "project - residence - tenant choices - kitchens and bathrooms";
        public static string Residence_TenantChoicesED = "project - residence - tenant choices - external decorations";
        public static string Residence_WhiteGoods = "project - residence - white goods survey";
        public static string Residence_DisabledAdaptations = "project - residence - disabled adaptations";
        public static string Residence_Contractor = "project - residence - contractor";
        public static string Residence_Staff = "project - residence - staff";
        public static string Programme_Programme = "project - programme - programme";
        public static string Programme_Monitoring = "project - programme - monitoring";
        public static string Programme_EOT = "project - programme - extensions of time";
        public static string SOR_PreStart = "project - sor - pre-start";
        public static string SOR_Survey = "project - sor - survey";
        public static string SOR_Works = "project - sor - works";
        public static string SOR_Validation = "project - sor - validation";
        public static string Quality_Handover = "project - quality - handover";
        public static string Quality_Defects = "project - quality - defects";
        public static string HS_Accidents = "project - hs - accidents";
        public static string HS_Audit = "project - hs - audit";
        public static string GeneralInformation = "project - general";
    }
}
