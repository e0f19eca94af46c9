/*
 * Persistence contract: save alone, or within a caller's shared connection.
 */
using DralaVio.Access;

namespace DralaVio.Core
{
    public abstract class ObjectBase
    {
        public abstract void Save();

        public abstract void Save(LifespanSharedConnection connection);
    }
}
