using System.Runtime.CompilerServices;

namespace IXRARIO.Platform.Common
{
    /// <summary>
    /// Gives access to the one instance that a holder keeps.
    /// </summary>
    public abstract class Singleton<T>
    {
        protected abstract T GetInstance();

        public T Instance
        {
            get { return GetInstance(); }
        }
    }

    /// <summary>
    /// A holder whose static constructor creates its instance through <see cref="Initialize"/>.
    /// </summary>
    public abstract class Singleton<TSingleton, T> : InstanceHolder<TSingleton, T>
    {
        public delegate void InitializeHandler(ref Singleton<T> instance);

        public static event InitializeHandler Initialize;

        public static void CreateInstance()
        {
            RuntimeHelpers.RunClassConstructor(typeof(TSingleton).TypeHandle);
            Initialize(ref singleton_);
        }
    }

    /// <summary>
    /// A holder whose static constructor creates its instance from an argument through <see cref="Initialize"/>.
    /// </summary>
    public abstract class Singleton<TSingleton, T, TArg> : InstanceHolder<TSingleton, T>
    {
        public delegate void InitializeHandler(ref Singleton<T> instance, TArg arg);

        public static event InitializeHandler Initialize;

        public static void CreateInstance(TArg arg)
        {
            RuntimeHelpers.RunClassConstructor(typeof(TSingleton).TypeHandle);
            Initialize(ref singleton_, arg);
        }
    }
}
