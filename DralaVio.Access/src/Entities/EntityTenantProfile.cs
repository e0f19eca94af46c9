/*
 * Records a tenant profile survey for one property in the TenantDetails table, which is a
 * different table from TenantDetail used by EntityTenantProfile's near namesake
 * EntityTenantDetail. Each yes/no question is a bool paired with a same-named string ending in
 * Comments, and household size is split into adult and child counts.
 */
using SQLite;
using System;

namespace DralaVio.Access.Entities
{
    [Table("TenantDetails")]
    public class EntityTenantProfile : EntityModifiableBase
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }

        public int PropertyId { get; set; }

        public string SurveyorName { get; set; }

        public string OrganisationName { get; set; }

        /// <summary>
        /// Not nullable, so an unset survey date holds DateTime.MinValue.
        /// </summary>
        public DateTime SurveyDate { get; set; }

        public int NoOfAdults { get; set; }

        public int NoOfChildren { get; set; }

        public string NativeLanguage { get; set; }

        /// <summary>
        /// Bools default to false, so an unanswered question reads the same as a no.
        /// </summary>
        public bool HasAccessIssues { get; set; }

        public string HasAccessIssuesComments { get; set; }

        public bool HasHolidayBooked { get; set; }

        public string HasHolidayBookedComments { get; set; }

        public bool HasShiftWork { get; set; }

        public string HasShiftWorkComments { get; set; }

        public bool IsAvailable { get; set; }

        public string IsAvailableComments { get; set; }

        public bool HasMedicalIssues { get; set; }

        public string HasMedicalIssuesComments { get; set; }

        public bool HasPets { get; set; }

        public string HasPetsComments { get; set; }

        public bool HasConcerns { get; set; }

        public string HasConcernsComments { get; set; }

        public bool InformationBookletReceived { get; set; }

        public string Comments { get; set; }
    }
}
