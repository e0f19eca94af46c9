/*
 * Records a white goods survey for one property in WhiteGoods, with surveyor, organisation and
 * tenant contact details. Six appliances (cooker, dishwasher, fridge-freezer, separate freezer,
 * washing machine, tumble dryer) each get the same nine columns under their own prefix: a Present
 * flag, manufacturer, model, purchase date, warranty, extended warranty, repairs, dents and
 * scratches, and moving arrangements. A tenant signature file name and date close the record.
 */
using System;
using SQLite;

namespace DralaVio.Access.Entities
{
    [Table("WhiteGoods")]
    public class EntityWhiteGoods : EntityModifiableBase
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }

        public int PropertyId { get; set; }

        public string SurveyorName { get; set; }
        public string OrganisationName { get; set; }

        public string TenantName { get; set; }
        public string TenantTelephone { get; set; }
        public string TenantEmail { get; set; }

        /// <summary>
        /// Present is a bool defaulting to false; the class does not clear the other Cooker_ fields
        /// when it is false, so they can still hold values.
        /// </summary>
        public bool Cooker_Present { get; set; }
        public string Cooker_Manufacturer { get; set; }
        public string Cooker_Model { get; set; }
        /// <summary>
        /// Not nullable, so an appliance with no known purchase date holds DateTime.MinValue rather
        /// than null.
        /// </summary>
        public DateTime Cooker_PurchaseDate { get; set; }
        /// <summary>
        /// Warranty periods are free text, so they cannot be added to the purchase date or compared
        /// without parsing.
        /// </summary>
        public string Cooker_WarrantyPeriod { get; set; }
        public string Cooker_ExtendedWarrantyPeriod { get; set; }
        public string Cooker_RepairsDuringLastYear { get; set; }
        public string Cooker_DentsAndScratches { get; set; }
        public string Cooker_MovingArrangements { get; set; }

        /// <summary>
        /// Each appliance group below repeats the cooker's nine columns in the same order, with
        /// only the prefix changed.
        /// </summary>
        public bool DishWasher_Present { get; set; }
        public string DishWasher_Manufacturer { get; set; }
        public string DishWasher_Model { get; set; }
        public DateTime DishWasher_PurchaseDate { get; set; }
        public string DishWasher_WarrantyPeriod { get; set; }
        public string DishWasher_ExtendedWarrantyPeriod { get; set; }
        public string DishWasher_RepairsDuringLastYear { get; set; }
        public string DishWasher_DentsAndScratches { get; set; }
        public string DishWasher_MovingArrangements { get; set; }

        public bool FridgeFreezer_Present { get; set; }
        public string FridgeFreezer_Manufacturer { get; set; }
        public string FridgeFreezer_Model { get; set; }
        public DateTime FridgeFreezer_PurchaseDate { get; set; }
        public string FridgeFreezer_WarrantyPeriod { get; set; }
        public string FridgeFreezer_ExtendedWarrantyPeriod { get; set; }
        public string FridgeFreezer_RepairsDuringLastYear { get; set; }
        public string FridgeFreezer_DentsAndScratches { get; set; }
        public string FridgeFreezer_MovingArrangements { get; set; }

        public bool SeparateFreezer_Present { get; set; }
        public string SeparateFreezer_Manufacturer { get; set; }
        public string SeparateFreezer_Model { get; set; }
        public DateTime SeparateFreezer_PurchaseDate { get; set; }
        public string SeparateFreezer_WarrantyPeriod { get; set; }
        public string SeparateFreezer_ExtendedWarrantyPeriod { get; set; }
        public string SeparateFreezer_RepairsDuringLastYear { get; set; }
        public string SeparateFreezer_DentsAndScratches { get; set; }
        public string SeparateFreezer_MovingArrangements { get; set; }

        /// <summary>
        /// Same nine-column layout; a column added to one appliance group has no counterpart in the
        /// others unless added there too.
        /// </summary>
        public bool WashingMachine_Present { get; set; }
        public string WashingMachine_Manufacturer { get; set; }
        public string WashingMachine_Model { get; set; }
        public DateTime WashingMachine_PurchaseDate { get; set; }
        public string WashingMachine_WarrantyPeriod { get; set; }
        public string WashingMachine_ExtendedWarrantyPeriod { get; set; }
        public string WashingMachine_RepairsDuringLastYear { get; set; }
        public string WashingMachine_DentsAndScratches { get; set; }
        public string WashingMachine_MovingArrangements { get; set; }

        public bool TumbleDryer_Present { get; set; }
        public string TumbleDryer_Manufacturer { get; set; }
        public string TumbleDryer_Model { get; set; }
        public DateTime TumbleDryer_PurchaseDate { get; set; }
        public string TumbleDryer_WarrantyPeriod { get; set; }
        public string TumbleDryer_ExtendedWarrantyPeriod { get; set; }
        public string TumbleDryer_RepairsDuringLastYear { get; set; }
        public string TumbleDryer_DentsAndScratches { get; set; }
        public string TumbleDryer_MovingArrangements { get; set; }

        /// <summary>
        /// Not nullable, so an unsigned survey holds DateTime.MinValue.
        /// </summary>
        public DateTime TenantSignatureDate { get; set; }
        public string TenantSignatureFilename { get; set; }
    }
}
