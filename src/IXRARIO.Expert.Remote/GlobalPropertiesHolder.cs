/*
 * Exposes an IGlobalPropertyCollection through the Singleton base. The holder never builds the
 * collection itself: it keeps the one supplied at initialization, and GetInstance hands that
 * object back.
 */
using System.Runtime.CompilerServices;

using IXRARIO.Platform.Common;

namespace IXRARIO.Expert.Remote
{
    internal class GlobalPropertiesHolder : Singleton<GlobalPropertiesHolder, IGlobalPropertyCollection, IGlobalPropertyCollection>
    {
        private IGlobalPropertyCollection properties_ = null;

        static GlobalPropertiesHolder()
        {
            // The handler receives the collection passed to Initialize and stores a new holder
            // wrapping it in the ref slot.
            Singleton<GlobalPropertiesHolder, IGlobalPropertyCollection, IGlobalPropertyCollection>.Initialize += 
                delegate(ref Singleton<IGlobalPropertyCollection> instance, IGlobalPropertyCollection properties)
                {
                    instance = new GlobalPropertiesHolder(properties);
                };
        }

        private GlobalPropertiesHolder(IGlobalPropertyCollection properties)
        {
            properties_ = properties;
        }

        protected override IGlobalPropertyCollection GetInstance()
        {
            return properties_;
        }
    }
}
