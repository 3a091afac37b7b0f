using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading;

namespace IXRARIO.Platform.Remote
{
    /// <summary>
    /// A client of one remote service: opens channels from its factory and closes them all when disposed.
    /// </summary>
    public abstract class ServiceClient<T> : IDisposable
    {
        private ChannelFactory<T> factory_ = null;
        private List<ICommunicationObject> channels_ = new List<ICommunicationObject>();
        private SynchronizationContext context_ = null;

        /// <summary>
        /// The factory is closed in Dispose along with every channel made from it.
        /// </summary>
        protected ServiceClient(ChannelFactory<T> factory)
        {
            factory_ = factory;

            // Mono's HTTP channel continues its work on the caller's SynchronizationContext: on a window's thread,
            // which waits for the reply, it never runs and the call never returns. The client calls without one.
            context_ = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(null);
        }

        protected T CreateWrappedChannel()
        {
            T channel = factory_.CreateChannel();
            // The cast throws InvalidCastException for a channel that is not an
            // ICommunicationObject. The channel is recorded so that Dispose closes it.
            channels_.Add((ICommunicationObject)channel);
            return channel;
        }

        /// <summary>
        /// Throws the error that a response reports, if it does not report success.
        /// </summary>
        protected static void ThrowOnError(ServiceResponseParameters parameters)
        {
            if (parameters.Success)
                return;
            // A failed response with a null or empty Error gets a generic message.
            if (string.IsNullOrEmpty(parameters.Error))
                throw new Exception("Unknown error");
            throw new Exception(parameters.Error);
        }

        public void Dispose()
        {
            try
            {
                // Channels are closed before the factory that made them.
                channels_.ForEach(Close);
                Close(factory_);
            }
            finally
            {
                // Restores the context captured in the constructor, even if closing throws. This
                // is done on the thread that calls Dispose.
                SynchronizationContext.SetSynchronizationContext(context_);
            }
        }

        private static void Close(ICommunicationObject communicationObject)
        {
            // Close on a faulted object throws, so it is aborted instead.
            if (communicationObject.State == CommunicationState.Faulted)
                communicationObject.Abort();
            else
                try
                {
                    communicationObject.Close();
                }
                catch (CommunicationException)
                {
                    // When a close fails, Abort still releases the object without waiting.
                    communicationObject.Abort();
                }
                catch (TimeoutException)
                {
                    communicationObject.Abort();
                }
        }
    }
}
