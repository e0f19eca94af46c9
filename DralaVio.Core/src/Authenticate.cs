/*
 * Signs a user in against the remote API using a hashed password. On success it caches the
 * returned profile locally so the same credentials can sign in again when the server can't be
 * reached. AuthenticateUser loads the stored record, calls the API, and either saves the profile
 * and modules or falls back to comparing hashes with the stored record. The fallback is skipped
 * when the server answered 401 Unauthorized. LoadUser and SaveUser share the lower-cased username
 * as their lookup key, and static helpers keep an auto-login user id in the application's property
 * store.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Runtime.Serialization;
using System.Linq.Expressions;

using DralaVio.Access;
using DralaVio.Access.Entities;
using DralaVio.Access.Net;
using DralaVio.Core.Dependency;
using Xamarin.Forms;

namespace DralaVio.Core
{
    public class Authenticate
    {
        /// <summary>
        /// Key in Application.Current.Properties shared by IsAutoLogInActive, SetAutoLogIn and
        /// ClearAutoLogIn.
        /// </summary>
        private const string AUTO_LOGIN_USERID_KEY = "AutoLogInUserId";

        //Read Only Properties
        public int UserId { get; private set; }
        /// <summary>
        /// Set on each failure path, and no success path clears it, so a success through the
        /// offline fallback can leave a message behind.
        /// </summary>
        public string FailedToAuthenticateReason { get; private set; }

        public async Task<bool> AuthenticateUser(string username, string password)
        {
            bool result = false;
            EntityUser user = null;

            // A new user has no stored hash, so the offline fallback never applies to them.
            bool isNewUser = false;
            bool serverRejected = false;
            RestService service = null;
            // Stays empty if hashing throws; the fallback requires a non-blank stored hash, so an
            // empty value cannot match it.
            string passwordHash = String.Empty;

            try
            {
                if (String.IsNullOrWhiteSpace(username) || String.IsNullOrWhiteSpace(password))
                {
                    this.FailedToAuthenticateReason = "Username and/or password are both required.";
                    return false;
                }

                //Load existing user if there is one
                user = this.LoadUser(username);
                // LoadUser returns null both when no record exists and when several match, so
                // either case is treated as new and inserted on success.
                if (user == null)
                {
                    isNewUser = true;
                    user = new EntityUser();
                    user.Username = username;
                }
                
                //Ensure the password is hashed before sending to API
                IServiceUtility util = DependencyService.Get<IServiceUtility>();
                // The same hash is sent to the API, stored on success and compared in the offline
                // fallback, so hashing must give the same output for the same password.
                passwordHash = util.Hash(password);

                //Authenticate using the API
                service = new RestService();
                service.SetCredentials(username, passwordHash);
                // A null result throws nothing: result stays false and the offline fallback below
                // still runs.
                UserDetail detail = await service.Get<UserDetail>(RestService.Url(Config.Active.UrlApi, "users"));

                if (detail != null)
                {

                    result = true;

                    user.PasswordHash = passwordHash;
                    user.Forename = detail.Forename;
                    user.Surname = detail.Surname;
                    user.CompanyName = detail.Client;
                    user.AccessToken = detail.AccessToken;

                    // Runs before UserId is read so the reported Id is that of the saved record;
                    // SaveUser also lower-cases the username.
                    this.SaveUser(user, isNewUser);
                    this.UserId = user.Id;

                    // ApplyModules is called only when the API lists at least one module; a null
                    // or empty list skips it.
                    if (detail.Modules != null && detail.Modules.Length > 0)
                    {
                        var localuser = User.FromId(user.Id);
                        localuser.ApplyModules(detail.Modules);
                    }
                }

            }
            catch (RestServiceException restEx)
            {

                LifespanLogger.Error("Authentication failed due to a REST exception.", restEx);

                if (restEx.HasError)
                {
                    // Only a refusal of the credentials rules out the stored password below.
                    serverRejected = service.StatusCode == System.Net.HttpStatusCode.Unauthorized;
                    this.FailedToAuthenticateReason = restEx.Error.Message;
                }
                else
                {
                    this.FailedToAuthenticateReason = "Could not log you in due to an unknown reason.  " + restEx.Message;
                }
            }
            catch (Exception ex)
            {

                LifespanLogger.Error("Authentication failed due to an exception", ex);

                this.FailedToAuthenticateReason = "Could not log you in due to an unknown reason.  " + ex.Message;
            }

            //If failed authentication, see if we still have a local user
            if (!result && !serverRejected && !isNewUser && user != null && !String.IsNullOrWhiteSpace(user.PasswordHash) && !String.IsNullOrWhiteSpace(user.Username))
            {
                // Username is compared ignoring case because SaveUser stored it lower-cased.
                // Example: stored "user1" with hash H and an unreachable server; signing in as
                // "User1" with a password hashing to H returns true.
                if (user.PasswordHash == passwordHash && user.Username.Equals(username, StringComparison.CurrentCultureIgnoreCase))
                {
                    this.UserId = user.Id;
                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// Find a local user according to their username
        /// </summary>
        private EntityUser LoadUser(string username)
        {
            var access = LifespanTableAccess<EntityUser>.Create();
            IList<EntityUser> users;

            // Compares with the lower-cased input because SaveUser stores names lower-cased;
            // exactly one match is returned, and zero or several give null.
            users = access.Find(f => f.Username == username.ToLower());

            if (users != null && users.Count == 1)
            {
                return users[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Write a local record of the user so they can be authenticated by username and password when offline
        /// </summary>
        private void SaveUser(EntityUser user, bool isNew)
        {
            LifespanTableAccess<EntityUser> access = LifespanTableAccess<EntityUser>.Create();

            // Also changes the caller's instance, keeping the key LoadUser searches by.
            user.Username = user.Username.ToLower();
            user.LoginTime = DateTime.Now;

            if (isNew)
            {
                access.Insert(user);
            }
            else
            {
                access.Update(user);
            }
        }

        [DataContract]
        private class UserDetail
        {
            [DataMember]
            public string Forename { get; set; }

            [DataMember]
            public string Surname { get; set; }

            [DataMember]
            public string Client { get; set; }

            [DataMember]
            public string AccessToken { get; set; }

            [DataMember]
            public string[] Modules { get; set; }
        }

        /// <summary>
        /// True if we should log in the user automatically
        /// </summary>
        public static bool IsAutoLogInActive(ref int userId)
        {
            // Returns true only when the stored value is a boxed int; a missing key or any other
            // type sets userId to -1 and returns false.
            if (Application.Current.Properties.ContainsKey(AUTO_LOGIN_USERID_KEY))
            {
                object value = Application.Current.Properties[AUTO_LOGIN_USERID_KEY];
                if (value != null && value.GetType() == typeof(int))
                {
                    userId = (int)value;
                    return true;
                }
            }

            userId = -1;
            return false;
        }

        /// <summary>
        /// Set the next launch of the app to log in the specified user automatically
        /// </summary>
        public void SetAutoLogIn(int userid)
        {
            Application.Current.Properties[AUTO_LOGIN_USERID_KEY] = userid;
        }

        /// <summary>
        /// Clear the current user from any auto-login
        /// </summary>
        public static void ClearAutoLogIn()
        {
            // Removing a key that is absent just returns false, so this is harmless when
            // auto-login was never set.
            Application.Current.Properties.Remove(AUTO_LOGIN_USERID_KEY);
        }
    }
}
