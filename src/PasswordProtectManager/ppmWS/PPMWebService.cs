/*
 * SOAP client for the update service. The constructor takes the endpoint from the
 * ppm_ppmWS_PPM_WebService setting, and CheckUpdate sends a version string and returns the string
 * the service replies with.
 */
namespace PasswordProtectManager.ppmWS {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="PPM_WebServiceBinding", Namespace="urn:PPM_WebService")]
    public partial class PPMWebService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        public PPMWebService() {
            // The URL is read only here, so a change to the setting affects only clients
            // constructed afterwards.
            this.Url = global::PasswordProtectManager.Properties.Settings.Default.ppm_ppmWS_PPM_WebService;
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:PPM_WebService#CheckUpdate", RequestNamespace="urn:PPM_WebService", ResponseNamespace="urn:PPM_WebService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string CheckUpdate(string version) {
            object[] results = this.Invoke("CheckUpdate", new object[] {
                        version});
            return ((string)(results[0]));
        }
    }
}
