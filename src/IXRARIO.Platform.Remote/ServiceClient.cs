using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace IXRARIO.Platform.Remote
{
    /// <summary>
    /// A client of one remote service: opens channels from its factory and closes them all when disposed.
    /// </summary>
    public abstract class ServiceClient<T> : IDisposable
    {
        private ChannelFactory<T> factory_ = null;
        private List<ICommunicationObject> channels_ = new List<ICommunicationObject>();

        protected ServiceClient(ChannelFactory<T> factory)
        {
            factory_ = factory;
        }

        protected T CreateWrappedChannel()
        {
            T channel = factory_.CreateChannel();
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
            if (string.IsNullOrEmpty(parameters.Error))
                throw new Exception("Unknown error");
            throw new Exception(parameters.Error);
        }

        public void Dispose()
        {
            channels_.ForEach(Close);
            Close(factory_);
        }

        private static void Close(ICommunicationObject communicationObject)
        {
            if (communicationObject.State == CommunicationState.Faulted)
                communicationObject.Abort();
            else
                communicationObject.Close();
        }
    }
}
