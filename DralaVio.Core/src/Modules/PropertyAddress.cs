/*
 * Ties the EntityAddress table to an address as the PropertyAddress module, adding only a display
 * name.
 */
using DralaVio.Access.Entities;

namespace DralaVio.Core.Modules
{
    public class PropertyAddress : ModuleBase<EntityAddress>
    {
        public PropertyAddress(Address address) : base(address, ModuleEnum.PropertyAddress)
        {

        }

        public override string Name
        {
            get { return "Property Address"; }
        }
    }
}
