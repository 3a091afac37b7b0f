namespace IXRARIO.Platform.Common
{
    /// <summary>
    /// Keeps the one <see cref="Singleton{T}"/> of the holder type TSingleton.
    /// </summary>
    public abstract class InstanceHolder<TSingleton, T> : Singleton<T>
    {
        protected static Singleton<T> singleton_ = null;

        public static Singleton<T> Singleton
        {
            get { return singleton_; }
        }

        public static new T Instance
        {
            get { return singleton_.Instance; }
        }
    }
}
