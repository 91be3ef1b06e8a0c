#pragma warning disable 1591

namespace CADImgSync.Forms.CADSupplierSyncServer {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void GetSyncListCompletedEventHandler(object sender, GetSyncListCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void InitUserDirCompletedEventHandler(object sender, InitUserDirCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void SyncAckCompletedEventHandler(object sender, SyncAckCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class InitUserDirCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal InitUserDirCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public ResponseBaseOfString Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((ResponseBaseOfString)(this.results[0]));
            }
        }
    }
}

#pragma warning restore 1591
