/*
 * Each overload returns its argument unchanged. Its only effect is at compile time, where the
 * parameter type turns a lambda or method group into a concrete Action delegate.
 */
using System;

namespace IXRARIO.Platform.Common
{
    /// <summary>
    /// Types a method group or a lambda as an Action, to be handed to Control.BeginInvoke.
    /// </summary>
    public static class DelegateHelper
    {
        /// <summary>
        /// A lambda has no type of its own, so it cannot be passed where Delegate is expected.
        /// FromAction&lt;int, string&gt;((i, s) =&gt; ...) yields an Action&lt;int, string&gt; that
        /// can be passed together with its arguments. The type arguments must be written out when
        /// the lambda's parameters are untyped.
        /// </summary>
        public static Action<T1> FromAction<T1>(Action<T1> action)
        {
            return action;
        }

        public static Action<T1, T2> FromAction<T1, T2>(Action<T1, T2> action)
        {
            return action;
        }

        public static Action<T1, T2, T3, T4> FromAction<T1, T2, T3, T4>(Action<T1, T2, T3, T4> action)
        {
            return action;
        }

        public static Action<T1, T2, T3, T4, T5> FromAction<T1, T2, T3, T4, T5>(Action<T1, T2, T3, T4, T5> action)
        {
            return action;
        }

        public static Action<T1, T2, T3, T4, T5, T6> FromAction<T1, T2, T3, T4, T5, T6>(Action<T1, T2, T3, T4, T5, T6> action)
        {
            return action;
        }

        public static Action<T1, T2, T3, T4, T5, T6, T7, T8> FromAction<T1, T2, T3, T4, T5, T6, T7, T8>(Action<T1, T2, T3, T4, T5, T6, T7, T8> action)
        {
            return action;
        }

        public static Action<T1, T2, T3, T4, T5, T6, T7, T8, T9> FromAction<T1, T2, T3, T4, T5, T6, T7, T8, T9>(Action<T1, T2, T3, T4, T5, T6, T7, T8, T9> action)
        {
            return action;
        }

        public static Action<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10> FromAction<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10>(Action<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10> action)
        {
            return action;
        }
    }
}
