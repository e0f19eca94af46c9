/*
 * Tracks sync state on a subclass's entity through two timestamps: no LastSyncDate means new, and
 * a ModifiedOn on a synced record means modified.
 */
using System;

using DralaVio.Access.Entities;

namespace DralaVio.Core
{
    public abstract class ModifiableObjectBase : ObjectBase
    {
        protected abstract EntityModifiableBase ModifiableEntity { get; }

        public bool IsNew { get { return !ModifiableEntity.LastSyncDate.HasValue; } }

        /// <summary>
        /// A never-synced record reports false here even with ModifiedOn set; IsNew covers it.
        /// </summary>
        public bool IsModified { get { return ModifiableEntity.ModifiedOn.HasValue && !this.IsNew; } }

        public void ClearModified()
        {
            this.ModifiableEntity.ModifiedOn = null;
            // Keeps an existing sync time and fills only a missing one, so afterwards IsNew and
            // IsModified are both false.
            this.ModifiableEntity.LastSyncDate = this.ModifiableEntity.LastSyncDate ?? DateTime.Now;
        }

        public void SetModified()
        {
            this.ModifiableEntity.ModifiedOn = DateTime.Now;
        }

        public virtual void SaveAsModified()
        {
            this.ModifiableEntity.ModifiedOn = DateTime.Now;
            this.Save();
        }
    }
}
