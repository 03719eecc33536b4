namespace SELTEVIA.CommChannel.Properties {
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SELTEVIA.CommChannel.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An I/O error has occurred..
        /// </summary>
        internal static string AnIOErrorHasOccurred {
            get {
                return ResourceManager.GetString("AnIOErrorHasOccurred", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An error occurred closing the communication channel..
        /// </summary>
        internal static string CloseError {
            get {
                return ResourceManager.GetString("CloseError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The communication channel is not in the closed state..
        /// </summary>
        internal static string CommChannelNotInClosedState {
            get {
                return ResourceManager.GetString("CommChannelNotInClosedState", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The communication channel is not in the opened state..
        /// </summary>
        internal static string CommChannelNotOpenedState {
            get {
                return ResourceManager.GetString("CommChannelNotOpenedState", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The communication has been closed..
        /// </summary>
        internal static string CommunicationClosed {
            get {
                return ResourceManager.GetString("CommunicationClosed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The communication has been closed by the remote end..
        /// </summary>
        internal static string CommunicationClosedByRemoteEnd {
            get {
                return ResourceManager.GetString("CommunicationClosedByRemoteEnd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The end of the read buffer has been reached..
        /// </summary>
        internal static string EndOfReadBufferReached {
            get {
                return ResourceManager.GetString("EndOfReadBufferReached", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A fatal error occurred..
        /// </summary>
        internal static string FatalErrorOccurred {
            get {
                return ResourceManager.GetString("FatalErrorOccurred", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Must be greater than or equal to zero..
        /// </summary>
        internal static string MusBeGreaterThanOrEqualToZero {
            get {
                return ResourceManager.GetString("MusBeGreaterThanOrEqualToZero", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Must be greater than zero..
        /// </summary>
        internal static string MusBeGreaterThanZero {
            get {
                return ResourceManager.GetString("MusBeGreaterThanZero", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Offset plus count is greater than the buffer length..
        /// </summary>
        internal static string OffsetPlusCountGreaterThanBufferLength {
            get {
                return ResourceManager.GetString("OffsetPlusCountGreaterThanBufferLength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An error occurred opening the communication channel..
        /// </summary>
        internal static string OpenError {
            get {
                return ResourceManager.GetString("OpenError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The operation {0} timed out..
        /// </summary>
        internal static string OperationTimeout {
            get {
                return ResourceManager.GetString("OperationTimeout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The read buffer has been overrun..
        /// </summary>
        internal static string ReadBufferOverrun {
            get {
                return ResourceManager.GetString("ReadBufferOverrun", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The write buffer has been overrun..
        /// </summary>
        internal static string WriteBufferOverrun {
            get {
                return ResourceManager.GetString("WriteBufferOverrun", resourceCulture);
            }
        }
    }
}
