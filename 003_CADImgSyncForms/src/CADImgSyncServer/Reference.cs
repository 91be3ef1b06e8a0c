#pragma warning disable 1591

namespace CADImgSync.Forms.CADImgSyncServer {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void GetSyncListCompletedEventHandler(object sender, GetSyncListCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void HelloWorldCompletedEventHandler(object sender, HelloWorldCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void InitUserDirCompletedEventHandler(object sender, InitUserDirCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void SyncAckCompletedEventHandler(object sender, SyncAckCompletedEventArgs e);
}

#pragma warning restore 1591
