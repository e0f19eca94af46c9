/*
 * Holds a white-appliance survey as plain data. A survey header is followed by six appliance
 * blocks that share the same fields, from cooker through tumble dryer, and the tenant's signature
 * comes last. The class has no behaviour, so any checking of field combinations is left to its
 * users.
 */
using System;

namespace DralaVio.Core.Transfer
{
    public class TransferWhiteAppliances
    {
        #region Surveyor

        /// <summary>
        /// UPRN through TenantEmail match the header fields of TransferTenantPreferenceKB in name
        /// and type, so both forms share one header shape.
        /// </summary>
        public string UPRN { get; set; }
        public string SurveyorName { get; set; }
        public string OrganisationName { get; set; }
        public DateTime? SurveyDate { get; set; }
        public string TenantName { get; set; }
        public string TenantTelephone { get; set; }
        public string TenantEmail { get; set; }
        /// <summary>
        /// Each appliance block starts with a nullable presence flag, where null means the question
        /// was not answered rather than that the appliance is absent.
        /// </summary>
        public bool? CookerPresent { get; set; }
        public string CookerManufacturer { get; set; }
        public string CookerModel { get; set; }
        /// <summary>
        /// The purchase date is nullable, so an unknown date stays unset instead of defaulting to
        /// DateTime.MinValue.
        /// </summary>
        public DateTime? CookerPurchaseDate { get; set; }
        /// <summary>
        /// Warranty periods are free text, not numbers or dates, so they are stored as entered and
        /// any parsing falls to the code that reads them.
        /// </summary>
        public string CookerWarrantyPeriod { get; set; }
        public string CookerExtendedWarrantyPeriod { get; set; }
        /// <summary>
        /// Repair history and condition are strings, so they can hold descriptions rather than only
        /// a yes or no.
        /// </summary>
        public string CookerRepairsDuringLastYear { get; set; }
        public string CookerDentsAndScratches { get; set; }
        public string CookerMovingArrangements { get; set; }
        /// <summary>
        /// The dishwasher block repeats the cooker pattern. Nothing here ties the detail fields to
        /// the presence flag, so they can be filled even when the flag is false.
        /// </summary>
        public bool? DishWasherPresent { get; set; }
        public string DishWasherManufacturer { get; set; }
        public string DishWasherModel { get; set; }
        public DateTime? DishWasherPurchaseDate { get; set; }
        public string DishWasherWarrantyPeriod { get; set; }
        public string DishWasherExtendedWarrantyPeriod { get; set; }
        public string DishWasherRepairsDuringLastYear { get; set; }
        public string DishWasherDentsAndScratches { get; set; }
        public string DishWasherMovingArrangements { get; set; }
        public bool? FridgeFreezerPresent { get; set; }
        public string FridgeFreezerManufacturer { get; set; }
        public string FridgeFreezerModel { get; set; }
        public DateTime? FridgeFreezerPurchaseDate { get; set; }
        public string FridgeFreezerWarrantyPeriod { get; set; }
        public string FridgeFreezerExtendedWarrantyPeriod { get; set; }
        public string FridgeFreezerRepairsDuringLastYear { get; set; }
        public string FridgeFreezerDentsAndScratches { get; set; }
        public string FridgeFreezerMovingArrangements { get; set; }

        /// <summary>
        /// The separate freezer is recorded apart from the fridge-freezer, so both can appear on
        /// one survey.
        /// </summary>
        public bool? SeparateFreezerPresent { get; set; }
        public string SeparateFreezerManufacturer { get; set; }
        public string SeparateFreezerModel { get; set; }
        public DateTime? SeparateFreezerPurchaseDate { get; set; }
        public string SeparateFreezerWarrantyPeriod { get; set; }
        public string SeparateFreezerExtendedWarrantyPeriod { get; set; }
        public string SeparateFreezerRepairsDuringLastYear { get; set; }
        public string SeparateFreezerDentsAndScratches { get; set; }
        public string SeparateFreezerMovingArrangements { get; set; }
        public bool? WashingMachinePresent { get; set; }
        public string WashingMachineManufacturer { get; set; }
        public string WashingMachineModel { get; set; }
        public DateTime? WashingMachinePurchaseDate { get; set; }
        public string WashingMachineWarrantyPeriod { get; set; }
        public string WashingMachineExtendedWarrantyPeriod { get; set; }
        public string WashingMachineRepairsDuringLastYear { get; set; }
        public string WashingMachineDentsAndScratches { get; set; }
        public string WashingMachineMovingArrangements { get; set; }
        public bool? TumbleDryerPresent { get; set; }
        public string TumbleDryerManufacturer { get; set; }
        public string TumbleDryerModel { get; set; }
        public DateTime? TumbleDryerPurchaseDate { get; set; }
        public string TumbleDryerWarrantyPeriod { get; set; }
        public string TumbleDryerExtendedWarrantyPeriod { get; set; }
        public string TumbleDryerRepairsDuringLastYear { get; set; }
        public string TumbleDryerDentsAndScratches { get; set; }
        public string TumbleDryerMovingArrangements { get; set; }
        /// <summary>
        /// The signature date and image close the form even though they sit in the Surveyor region,
        /// matching the tenant sign-off fields of the preference form.
        /// </summary>
        public DateTime? TenantSignatureDate { get; set; }
        public TransferInlineFile TenantSignature { get; set; }

        #endregion
    }
}
