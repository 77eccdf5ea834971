namespace XModem.My {
    /// <summary>
    /// User code for the Vb Application Framework.
    /// </summary>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("MyTemplate", "8.0.0.0")]
    class MyApplication : Microsoft.VisualBasic.ApplicationServices.ApplicationBase {
        /// <summary>
        /// Provides a wrapper around the underlying application model.
        /// </summary>
        public MyApplication() {
        }
    }
}
