using DralaVio.Access;
using DralaVio.Access.Entities;
using DralaVio.Core.Transfer;

namespace DralaVio.Core.Modules
{
    /// <summary>
    /// The base class for each module process
    /// </summary>
    public abstract class ModuleBase
    {
        /// <summary>
        /// The display name of the module
        /// </summary>
        public abstract string Name { get; }

        /// <summary>
        /// Provides access to the specified entity access class
        /// </summary>
        /// <typeparam name="T">The entity access class</typeparam>
        /// <returns>Data access class ready for usage</returns>
        protected LifespanTableAccess<T> GetAccessFor<T>() where T: EntityBase, new()
        {
            // Gives a fresh access object for any other entity type, apart from the one held in
            // Access.
            return LifespanTableAccess<T>.Create();
        }

        /// <summary>
        /// The module type this module process relates to
        /// </summary>
        public ModuleEnum ModuleType { get; private set; }

        /// <summary>
        /// The address whose Id keys every lookup, save and delete made by derived modules; it must
        /// be set before any of those calls.
        /// </summary>
        public Address Property { get; set; }

        /// <summary>
        /// Creates a new instance of this base object
        /// </summary>
        /// <param name="address">The address associated to this module</param>
        /// <param name="module">The module to be processed by this module base</param>
        public ModuleBase(Address address, ModuleEnum module)
        {
            ModuleType = module;
            Property = address;
        }

    }

    /// <summary>
    /// Typed base for modules backed by a single entity table; the access object is created once
    /// per module instance and reused for every call.
    /// </summary>
    public abstract class ModuleBase<T>: ModuleBase where T : EntityBase, new()
    {
        /// <summary>
        /// The database entity representing this module
        /// </summary>
        protected T Entity { get; set; }

        /// <summary>
        /// The access process to handle the database access for this module
        /// </summary>
        protected LifespanTableAccess<T> Access { get; private set; }

        /// <summary>
        /// Creates a new instance of this class
        /// </summary>
        /// <param name="address">The address associated to this module</param>
        /// <param name="module">The module to be processed by this module base</param>
        public ModuleBase(Address address, ModuleEnum module)
            : base(address, module)
        {
            // Created in the constructor so Access is never null by the time a derived method
            // runs.
            Access = LifespanTableAccess<T>.Create();
        }
    }
}
