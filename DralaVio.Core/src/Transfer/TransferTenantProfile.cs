/*
 * Carries one tenant profile survey for an address UPRN: who surveyed it, when, the household
 * size, the native language and a set of yes/no questions. Each question is a nullable boolean
 * paired with a comments string, so null means unanswered and the comment can explain the answer.
 */
using System;

namespace DralaVio.Core.Transfer
{
    public class TransferTenantProfile
    {
        public string UPRN { get; set; }
        public string SurveyorName { get; set; }
        public string OrganisationName { get; set; }
        public DateTime? SurveyDate { get; set; }
        public int? NumberOfAdults { get; set; }
        public int? NumberOfChildren { get; set; }
        public string NativeLanguage { get; set; }
        public bool? HasAccessIssues { get; set; }
        public string HasAccessIssuesComments { get; set; }
        public bool? HasHolidayBooked { get; set; }
        public string HasHolidayBookedComments { get; set; }
        public bool? HasShiftWork { get; set; }
        public string HasShiftWorkComments { get; set; }
        public bool? IsAvailable { get; set; }
        public string IsAvailableComments { get; set; }
        public bool? HasMedicalIssues { get; set; }
        public string HasMedicalIssuesComments { get; set; }
        public bool? HasPets { get; set; }
        public string HasPetsComments { get; set; }
        public bool? HasConcerns { get; set; }
        public string HasConcernsComments { get; set; }
        /// <summary>
        /// Booklet receipt has no paired comment; the final Comments field covers the profile as a
        /// whole.
        /// </summary>
        public bool? InformationBookletReceived { get; set; }
        public string Comments { get; set; }
    }
}
