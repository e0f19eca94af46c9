/*
 * Carries a location name, its group name and whether it is mobile.
 */
namespace DralaVio.Core.Transfer
{
    public class TransferLocation
    {
        public string LocationGroupName { get; set; }
        public string LocationName { get; set; }
        public bool IsMobile { get; set; }
    }
}
