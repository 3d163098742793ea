namespace CookComputing.XmlRpc
{
    using System;

    /// <summary>
    /// Object that holds data for a method call entry within an XmlRpcMulticall instance.
    /// </summary>
    public class CallEntry
    {
        /// <summary>
        /// Initialize the members of the instance.
        /// </summary>
        /// <param name="client">proxy to XmlRpcService instance</param>
        /// <param name="methodName">XML-RPC method name</param>
        /// <param name="parameters">parameters for method call</param>
        public CallEntry(
           object client,
           string methodName,
           params object[] parameters)
        {
            mClient = client;
            mMethodName = methodName;
            // The array is stored as given, not copied, so a caller that passes its own array and
            // later changes it alters what this entry will send; with no arguments, params
            // supplies an empty array.
            mParameters = parameters;
        }

        /// <summary>
        /// Client class invoking the method 
        /// </summary>
        public object Client
        {
            get { return mClient; }
        }

        /// <summary>
        /// The name of the method to be invoked.
        /// </summary>
        public string MethodName
        {
            get { return mMethodName; }
        }

        /// <summary>
        /// The parameters to the method being invoked.
        /// </summary>
        public object[] Parameters
        {
            get { return mParameters; }
        }

        /// <summary>
        /// Fields are set only by the constructor and have no setters, so an entry's client, method
        /// and arguments stay fixed after creation.
        /// </summary>
        object mClient;
        string mMethodName;
        object[] mParameters;
    }
}
