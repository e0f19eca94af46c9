/*
 * Keeps one process-wide current user in a static field and maps that user's stored module names
 * onto the static permission flags of General. Every instance is built by the private constructor,
 * which reads the user row by id and leaves Id 0 and null strings when no row exists. The
 * LogUserIn overloads replace the current user, and LoggedInUser then returns it. ApplyModules
 * rewrites a user's module rows and GetPermissions reads them back. SetPermissions copies them
 * into General, and AddressModules calls SetPermissions before building an address's module list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DralaVio.Access;
using DralaVio.Access.Entities;
using DralaVio.Core.Modules;
using DralaVio.Core.Dependency;

namespace DralaVio.Core
{
	public class User
	{
		#region Properties

		public int Id { get; private set; }
		public string Forename { get; private set; }
		public string Surname { get; private set; }
		public string Username { get; set; }
		public string PasswordHash { get; set; }
		/// <summary>
		/// Set only by LoadFromId from the stored row; it stays null when no row was found.
		/// </summary>
		public string AccessToken { get; private set; }
		public string[] Modules { get; set; }

		#endregion

		#region Constructors

		/// <summary>
		/// Constructor for users.
		/// </summary>
		/// <param name="id">Id of the user to load</param>
		private User(int id)
		{
		    LoadFromId(id);
		}

		#endregion

		#region Public

		/// <summary>
		/// Gets hold of the logged in user.
		/// </summary>
		/// <returns>The logged in user; throws if no-one is logged in.</returns>
	    public static User LoggedInUser
	    {
	        get
	        {
	            if (mUser == null)
	            {
	                // Thrown until one of the LogUserIn overloads has run; check IsUserLoggedIn
	                // first to avoid it.
	                throw new UnauthorizedAccessException();
	            }

	            return mUser;
	        }
	    }

	    public static bool IsUserLoggedIn => mUser != null;

		#endregion

        #region Public - For guest user

        // Guest user username/password
        public const string strGuestUserName = "Guest";
        public const string strGuestPassword = "Guest";

        public static User LogUserInAsGuest()
        {
            // Uses the username/password overload, so the guest session is built on user row 1.
            return LogUserIn(strGuestUserName, strGuestPassword);
        }

        // To check if a guest user is logged in
        public static Boolean IsUserGuest
        {
            get
            {
                // Starts as true, so the result counts as guest when no one is logged in. A
                // logged-in user counts as guest only when Username equals Guest exactly, in an
                // ordinal, case-sensitive comparison.
                Boolean blnIsGuestUser = true;

                if (mUser != null)
                {
                    blnIsGuestUser = (mUser.Username == strGuestUserName);
                }

                return blnIsGuestUser;
            }
        }

        /// <summary>
        /// Loads stored row 1 whatever username is passed, then sets the names to Guest User and
        /// copies both arguments unchanged into Username and PasswordHash. Id becomes 1 only if row
        /// 1 exists. Any previous current user is replaced.
        /// </summary>
        public static User LogUserIn(string username, string password)
        {
            var user = new User(1);
            user.Forename = strGuestUserName;
            user.Surname = "User";
            user.Username = username;
            user.PasswordHash = password;
            mUser = user;
            return user;
        }

		#endregion

		#region Private

		/// <summary>
		/// The one current user shared by all static members; it is null until a LogUserIn overload
		/// runs.
		/// </summary>
		private static User mUser = null;

        /// <summary>
        /// If no row has this id, the current user has Id 0 and null names, yet IsUserLoggedIn
        /// still returns true.
        /// </summary>
        public static User LogUserIn(int id)
        {
            mUser = new User(id);
            return mUser;
        }

        /// <summary>
        /// Loads a user without changing the current user.
        /// </summary>
        public static User FromId(int id)
        {
            return new User(id);
        }

		/// <summary>
		/// Loads the user from the local database.
		/// </summary>
		private void LoadFromId(int id)
		{

            LifespanTableAccess<EntityUser> access = LifespanTableAccess<EntityUser>.Create();
		    EntityUser currentUser = access.Get(id);
            // Id is assigned only here, after the row is found. A user whose row is missing
            // therefore keeps Id 0, and GetPermissions and ApplyModules then read and write module
            // rows for UserId 0.
            if(currentUser != null)
                {
                    Id = id;
                    PasswordHash = currentUser.PasswordHash;
                    Username = currentUser.Username;
                    Forename = currentUser.Forename;
                    Surname = currentUser.Surname;
                    AccessToken = currentUser.AccessToken;
                }
		}


        /// <summary>
        /// Return the list of modules that this user has access to
        /// </summary>
        /// <returns></returns>
        public IList<string> GetPermissions()
        {
            List<string> permissions = new List<string>();

            LifespanTableAccess<EntityModules> db = LifespanTableAccess<EntityModules>.Create();
            // Each name is lower-cased on read, in the same way ApplyModules writes it, so the
            // returned list is all lower-case.
            IList<EntityModules> modules = db.Find(f => f.UserId == this.Id);
            permissions.AddRange(modules.Select(s => s.Module.ToLower()));

            return permissions;
            }

        /// <summary>
        /// Apply the permissions that are passed to the user based on the database table
        /// </summary>
        public void ApplyModules(params string[] modules)
        {
            LifespanTableAccess<EntityModules> db = LifespanTableAccess<EntityModules>.Create();

            // Every module row of this user is removed first, so the call replaces the set rather
            // than adding to it. Calling it with no arguments leaves the user with no modules.
            db.Delete(d => d.UserId == this.Id);

            foreach (string item in modules)
            {
                // Blank names are skipped. Names are not de-duplicated, so passing Works and works
                // stores two rows, each with the value works.
                if (string.IsNullOrWhiteSpace(item))
                    continue;

                EntityModules newModule = new EntityModules();
                newModule.Module = item.ToLower();
                newModule.UserId = this.Id;
                db.Insert(newModule);
            }
        }

        /// <summary>
        /// Overwrites the static General flags, so they reflect whichever user last ran this
        /// method. Each call reads the module table again.
        /// </summary>
        public void SetPermissions()
        {
            // List Contains compares ordinally and is case-sensitive. Because stored names are
            // lower-case, a ModuleName value matches only if it is lower-case too.
            IList<string> permissions = this.GetPermissions();

            //Residence
            General.Permission_Residence_TenantProfile = permissions.Contains(ModuleName.Residence_TenantProfile);
            General.Permission_Residence_TenantChoicesKB = permissions.Contains(ModuleName.Residence_TenantChoicesKB);
            General.Permission_Residence_TenantChoicesED = permissions.Contains(ModuleName.Residence_TenantChoicesED);
            General.Permission_Residence_WhiteGoods = permissions.Contains(ModuleName.Residence_WhiteGoods);
            General.Permission_Residence_DisabledAdaptations = permissions.Contains(ModuleName.Residence_DisabledAdaptations);
            General.Permission_Residence_PreEntry = permissions.Contains(ModuleName.Residence_PreEntry);
            General.Permission_Residence_Contractor = permissions.Contains(ModuleName.Residence_Contractor);
            General.Permission_Residence_Staff = permissions.Contains(ModuleName.Residence_Staff);
            
            //Programme
            General.Permission_Programme_Programme = permissions.Contains(ModuleName.Programme_Programme);
            General.Permission_Programme_Monitoring = permissions.Contains(ModuleName.Programme_Monitoring);
            General.Permission_Programme_EOT = permissions.Contains(ModuleName.Programme_EOT);

            //SOR
            General.Permission_SOR_PreStart = permissions.Contains(ModuleName.SOR_PreStart);
            General.Permission_SOR_Survey = permissions.Contains(ModuleName.SOR_Survey);
            General.Permission_SOR_Works = permissions.Contains(ModuleName.SOR_Works);
            General.Permission_SOR_Validation = permissions.Contains(ModuleName.SOR_Validation);

            //Quality
            General.Permission_Quality_Handover = permissions.Contains(ModuleName.Quality_Handover);
            General.Permission_Quality_Defects = permissions.Contains(ModuleName.Quality_Defects);

            //HS
            General.Permission_HS_Accidents = permissions.Contains(ModuleName.HS_Accidents);
            General.Permission_HS_Audit = permissions.Contains(ModuleName.HS_Audit);
            
            //General
            General.Permission_GeneralInformation = permissions.Contains(ModuleName.GeneralInformation);
        }

	    /// <summary>
        /// Returns the list of all modules that are valid for the supplied address
        /// </summary>
        public IList<ModuleBase> AddressModules(Address address)
        {
            // SetPermissions runs first, so the flags checked below are this user's current ones,
            // and General keeps them afterwards. Each of the 18 checked flags that is set adds one
            // new WorkIXDAZO for the address, in the order below. For example, a user who holds
            // only the SOR works and HS audit modules gets a two-item list.
            List<ModuleBase> modules = new List<ModuleBase>();

            //Setup the permissions 
            this.SetPermissions();


            //Residence
            if (General.Permission_Residence_TenantProfile)
                modules.Add(new WorkIXDAZO(address));
            if (General.Permission_Residence_WhiteGoods)
                modules.Add(new WorkIXDAZO(address));
            if (General.Permission_Residence_DisabledAdaptations)
                modules.Add(new WorkIXDAZO(address));
            if (General.Permission_Residence_PreEntry)
                modules.Add(new WorkIXDAZO(address));
            if (General.Permission_Residence_Contractor)
                modules.Add(new WorkIXDAZO(address));
            if (General.Permission_Residence_Staff)
                modules.Add(new WorkIXDAZO(address));

            //Programme
            if (General.Permission_Programme_Programme)
                modules.Add(new WorkIXDAZO(address));
            if (General.Permission_Programme_Monitoring)
                modules.Add(new WorkIXDAZO(address));
            if (General.Permission_Programme_EOT)
                modules.Add(new WorkIXDAZO(address));

            //SOR
            if (General.Permission_SOR_PreStart)
                modules.Add(new WorkIXDAZO(address));
            if (General.Permission_SOR_Survey)
                modules.Add(new WorkIXDAZO(address));
            if (General.Permission_SOR_Works)
                modules.Add(new WorkIXDAZO(address));
            if (General.Permission_SOR_Validation)
                modules.Add(new WorkIXDAZO(address));

            //Quality
            if (General.Permission_Quality_Handover)
                modules.Add(new WorkIXDAZO(address));
            if (General.Permission_Quality_Defects)
                modules.Add(new WorkIXDAZO(address));

            //HS
            if (General.Permission_HS_Accidents)
                modules.Add(new WorkIXDAZO(address));
            if (General.Permission_HS_Audit)
                modules.Add(new WorkIXDAZO(address));

            //General
            if (General.Permission_GeneralInformation)
                modules.Add(new WorkIXDAZO(address));

            return modules;
        }

		#endregion
    }
}
