namespace Rentalor.UI.Properties {
    using System;

    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Rentalor.UI.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap info32x32 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("info32x32")));
            }
        }

        internal static System.Drawing.Bitmap UAC_Shield_Icon_16x16 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("UAC_Shield_Icon_16x16")));
            }
        }

        internal static System.Drawing.Bitmap warning {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("warning")));
            }
        }
    }
}
