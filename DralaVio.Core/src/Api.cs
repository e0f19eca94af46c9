/*
 * Holds the resource path segments used when calling the portal API, kept as constants in one
 * internal class.
 */
namespace DralaVio.Core
{
    internal sealed class Api
    {
        // Portal Api calls
        public const string Users = "users";
        /// <summary>
        /// Values are used exactly as written, and their casing differs between entries, for
        /// example "users" and "Projects".
        /// </summary>
        public const string Projects = "Projects";
        public const string SOR = "SOR";
        public const string Tenants = "Tenants";
        public const string Variations = "Variations";
        public const string Surveys = "Survey";
        public const string Programme = "Programme";
		public const string Forms = "Forms";
		public const string Works = "Works";
        public const string Snagging = "Snagging";
        public const string Addresses = "addresses";
        public const string Documents = "documents";
    }
}
