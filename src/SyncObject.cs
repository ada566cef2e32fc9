/*
 * Wraps a bool in a reference type, so holders of the same object share one flag, with implicit
 * conversions to and from bool.
 */
namespace beldeVan
{
    public class SyncObject
    {
        public bool Set
        {
            get;
            set;
        }

        public SyncObject()
        {
            Set = false;
        }

        public SyncObject(bool set)
        {
            Set = set;
        }

        /// <summary>
        /// Converting a bool creates a new object, so assigning true replaces the reference instead
        /// of changing a shared flag. Converting null to bool throws.
        /// </summary>
        public static implicit operator SyncObject(bool set)
        {
            return new SyncObject(set);
        }

        public static implicit operator bool(SyncObject obj)
        {
            return obj.Set;
        }
    }
}
