/*
 * Stores a user's identity, company name, password hash, access token and login time in the User
 * table, keyed by an auto-assigned Id.
 */
using SQLite;
using System;

namespace DralaVio.Access.Entities
{
    [Table("User")]
    public class EntityUser : EntityBase
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
        public string CompanyName { get; set; }
        public string Username { get; set; }
        public string Forename { get; set; }
        public string Surname { get; set; }
        public string PasswordHash { get; set; }
        public string AccessToken { get; set; }
        public DateTime LoginTime { get; set; }
    }
}
