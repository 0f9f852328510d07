/*
 * A SOAP client for a remote mobile service. Each public operation takes its arguments in
 * declaration order and passes them, with its own name as a string, to the inherited
 * SoapHttpClientProtocol.Invoke, which serializes them into an RPC-literal request, posts it to
 * Url and returns the deserialized response as an object array. Where the operation has a result,
 * the first entry of that array is cast to the declared return type. Every operation comes in
 * three forms: a blocking call, a Begin method that starts the same request without waiting, and
 * an End method that waits for it and unpacks it. The Begin and End forms rely on the blocking
 * method's attributes, found through the shared operation name. The only state is what the base
 * class holds, such as Url, credentials and timeout, so set these before the first call.
 */
namespace PistolGrip.ixlalio {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    using System.Web.Services;
    
    
    /// <summary>
    /// The binding name and namespace link this class to one binding of the service. Every method's
    /// RequestNamespace and ResponseNamespace repeat the same namespace, so a change must be made
    /// everywhere to keep the wire namespace consistent. The XmlInclude lines make the serializer
    /// aware of four DTO types, so it can read and write them when an element names them through
    /// xsi:type. DebuggerStepThrough makes the debugger step over these members.
    /// </summary>
    [WebServiceBindingAttribute(Name="MobileWebServiceSoapBinding", Namespace="http://mobile.wms.vendor.example/jaws")]
    [XmlIncludeAttribute(typeof(CoordDTO))]
    [XmlIncludeAttribute(typeof(VesselAttribDTO))]
    [XmlIncludeAttribute(typeof(SearchResponse))]
    [XmlIncludeAttribute(typeof(SearchRequest))]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public class MobileWebService : SoapHttpClientProtocol {
        
        /// <summary>
        /// Sets only the endpoint. Timeout, credentials, proxy and the other transport settings
        /// keep their base-class defaults.
        /// </summary>
        public MobileWebService() {
            // This default points at port 8080 on the local machine. A caller that talks to any
            // other host must assign Url after construction and before the first call, because
            // Invoke and BeginInvoke read it each time they send a request.
            this.Url = "http://localhost:8080/ixlalio/MobileWebService";
        }
        
        /// <summary>
        /// The empty first argument sends an empty SOAPAction header. With RPC style and literal
        /// use, the request body is one element named after the method, here locateWine, in the
        /// request namespace. Each parameter becomes a child element named after the C# parameter,
        /// so renaming arg0 changes what goes on the wire. The reply is expected inside a
        /// locateWineResponse element whose result is the element named "return", as the next
        /// attribute states.
        /// </summary>
        [SoapRpcMethodAttribute("", RequestNamespace="http://mobile.wms.vendor.example/jaws", ResponseNamespace="http://mobile.wms.vendor.example/jaws", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: XmlElementAttribute("return")]
        public WineDTO locateWine(int arg0) {
            // Invoke finds this method's SOAP attributes by the string "locateWine", so the string
            // must match the C# method name exactly. The array must list the arguments in
            // parameter order. The call blocks until the reply arrives. A SOAP fault is thrown as
            // SoapException and a transport failure as WebException.
            object[] results = this.Invoke("locateWine", new object[] {
                        arg0});
            // Index 0 holds the return value. Any out parameters would follow it, but none exist
            // here. The cast matches because the serializer built the object from the declared
            // return type.
            return ((WineDTO)(results[0]));
        }
        
        /// <summary>
        /// Starts the same request and returns at once. The callback, if one is given, runs when
        /// the reply has arrived, and asyncState comes back through the returned IAsyncResult.
        /// BeginInvoke uses locateWine's attributes through the shared name, which is why this
        /// method carries none.
        /// </summary>
        public System.IAsyncResult BeginlocateWine(int arg0, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("locateWine", new object[] {
                        arg0}, callback, asyncState);
        }
        
        /// <summary>
        /// Must be given the IAsyncResult from BeginlocateWine on this same instance. EndInvoke
        /// blocks if the reply has not yet arrived. It throws any fault or transport error here,
        /// not in the Begin call.
        /// </summary>
        public WineDTO EndlocateWine(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WineDTO)(results[0]));
        }
        
        /// <summary>
        /// XmlArray names the wrapper element "return". XmlArrayItem says each JobDTO entry is an
        /// "item" child in the service namespace. Entries are matched by that name and that
        /// namespace, so both must agree with what the server sends.
        /// </summary>
        [SoapRpcMethodAttribute("", RequestNamespace="http://mobile.wms.vendor.example/jaws", ResponseNamespace="http://mobile.wms.vendor.example/jaws", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: XmlArrayAttribute("return")]
        [return: XmlArrayItemAttribute("item", Namespace="http://mobile.wms.vendor.example/jaws")]
        public JobDTO[] getScheduledJobsForBarrelGroup(int arg0) {
            // Sends the single int as an element named arg0. The operation name in the string must
            // stay identical to the method name, or Invoke cannot find the array attributes above.
            object[] results = this.Invoke("getScheduledJobsForBarrelGroup", new object[] {
                        arg0});
            // The serializer builds a JobDTO[] from the "item" children of the wrapper, so the
            // cast on index 0 holds.
            return ((JobDTO[])(results[0]));
        }
        
        public System.IAsyncResult BegingetScheduledJobsForBarrelGroup(int arg0, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getScheduledJobsForBarrelGroup", new object[] {
                        arg0}, callback, asyncState);
        }
        
        /// <summary>
        /// Reads the reply of BegingetScheduledJobsForBarrelGroup. The array wrapping is the same
        /// as in the blocking form, because both forms share its attributes.
        /// </summary>
        public JobDTO[] EndgetScheduledJobsForBarrelGroup(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((JobDTO[])(results[0]));
        }
        
        /// <summary>
        /// Has the same array layout as the scheduled-jobs operations, with LiveMetricDTO entries
        /// named "item" in the service namespace.
        /// </summary>
        [SoapRpcMethodAttribute("", RequestNamespace="http://mobile.wms.vendor.example/jaws", ResponseNamespace="http://mobile.wms.vendor.example/jaws", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: XmlArrayAttribute("return")]
        [return: XmlArrayItemAttribute("item", Namespace="http://mobile.wms.vendor.example/jaws")]
        public LiveMetricDTO[] getLiveMetricsForWine(int arg0) {
            // The int argument travels as arg0 inside a getLiveMetricsForWine request element.
            object[] results = this.Invoke("getLiveMetricsForWine", new object[] {
                        arg0});
            return ((LiveMetricDTO[])(results[0]));
        }
        
        public System.IAsyncResult BegingetLiveMetricsForWine(int arg0, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getLiveMetricsForWine", new object[] {
                        arg0}, callback, asyncState);
        }
        
        public LiveMetricDTO[] EndgetLiveMetricsForWine(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LiveMetricDTO[])(results[0]));
        }
        
        /// <summary>
        /// No return attribute is present because the operation has no result.
        /// </summary>
        [SoapRpcMethodAttribute("", RequestNamespace="http://mobile.wms.vendor.example/jaws", ResponseNamespace="http://mobile.wms.vendor.example/jaws", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        public void assignAssetId(int arg0, string arg1) {
            // The int and the string are sent as arg0 and arg1, in that order. The compiler cannot
            // catch arguments swapped in the array. Invoke's result is discarded, but a fault
            // still throws, so a normal return means the server replied without a fault.
            this.Invoke("assignAssetId", new object[] {
                        arg0,
                        arg1});
        }
        
        /// <summary>
        /// Passes the same two arguments as the blocking form, in the same order, followed by the
        /// callback and state.
        /// </summary>
        public System.IAsyncResult BeginassignAssetId(int arg0, string arg1, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("assignAssetId", new object[] {
                        arg0,
                        arg1}, callback, asyncState);
        }
        
        /// <summary>
        /// Nothing is returned. This call is still the only place where a fault from the
        /// asynchronous request surfaces, so a caller that skips it never sees failures.
        /// </summary>
        public void EndassignAssetId(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Sends a complex argument. MoveBarrelGroupDTO is serialized as the nested element arg0,
        /// with its public members as children, and the reply is read as one BarrelGroupDTO.
        /// </summary>
        [SoapRpcMethodAttribute("", RequestNamespace="http://mobile.wms.vendor.example/jaws", ResponseNamespace="http://mobile.wms.vendor.example/jaws", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: XmlElementAttribute("return")]
        public BarrelGroupDTO moveBarrelGroup(MoveBarrelGroupDTO arg0) {
            // The whole DTO goes into the array as one element. The serializer, not this method,
            // decides how its fields are written.
            object[] results = this.Invoke("moveBarrelGroup", new object[] {
                        arg0});
            return ((BarrelGroupDTO)(results[0]));
        }
        
        /// <summary>
        /// The Begin form takes the same DTO. It is serialized when BeginInvoke builds the request,
        /// so the DTO should not be changed by the caller while that happens.
        /// </summary>
        public System.IAsyncResult BeginmoveBarrelGroup(MoveBarrelGroupDTO arg0, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("moveBarrelGroup", new object[] {
                        arg0}, callback, asyncState);
        }
        
        public BarrelGroupDTO EndmoveBarrelGroup(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((BarrelGroupDTO)(results[0]));
        }
        
        /// <summary>
        /// Sends a BarrelDTO and reads one back. The returned object is a fresh instance built from
        /// the reply, separate from the argument passed in.
        /// </summary>
        [SoapRpcMethodAttribute("", RequestNamespace="http://mobile.wms.vendor.example/jaws", ResponseNamespace="http://mobile.wms.vendor.example/jaws", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: XmlElementAttribute("return")]
        public BarrelDTO saveBarrel(BarrelDTO arg0) {
            // The argument and the result are separate objects. Any server-side changes appear
            // only in the returned value.
            object[] results = this.Invoke("saveBarrel", new object[] {
                        arg0});
            return ((BarrelDTO)(results[0]));
        }
        
        public System.IAsyncResult BeginsaveBarrel(BarrelDTO arg0, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("saveBarrel", new object[] {
                        arg0}, callback, asyncState);
        }
        
        public BarrelDTO EndsaveBarrel(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((BarrelDTO)(results[0]));
        }
        
        /// <summary>
        /// This operation and the next one send a DTO and expect no result value.
        /// </summary>
        [SoapRpcMethodAttribute("", RequestNamespace="http://mobile.wms.vendor.example/jaws", ResponseNamespace="http://mobile.wms.vendor.example/jaws", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        public void addTastingNote(TastingNoteDTO arg0) {
            // Completes when the reply arrives. Faults are thrown as SoapException even though
            // nothing is returned.
            this.Invoke("addTastingNote", new object[] {
                        arg0});
        }
        
        public System.IAsyncResult BeginaddTastingNote(TastingNoteDTO arg0, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("addTastingNote", new object[] {
                        arg0}, callback, asyncState);
        }
        
        public void EndaddTastingNote(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Another operation without a result. Its Begin and End pair below follows the same rules
        /// as the pair for addTastingNote.
        /// </summary>
        [SoapRpcMethodAttribute("", RequestNamespace="http://mobile.wms.vendor.example/jaws", ResponseNamespace="http://mobile.wms.vendor.example/jaws", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        public void submitJobInfo(JobInfoDTO arg0) {
            this.Invoke("submitJobInfo", new object[] {
                        arg0});
        }
        
        public System.IAsyncResult BeginsubmitJobInfo(JobInfoDTO arg0, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("submitJobInfo", new object[] {
                        arg0}, callback, asyncState);
        }
        
        /// <summary>
        /// Call this even though there is no result, so that any fault or transport error is
        /// observed.
        /// </summary>
        public void EndsubmitJobInfo(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// The request is a BarrelSearchRequest element named arg0. The reply is a single
        /// BarrelSearchResponse object, not a bare array.
        /// </summary>
        [SoapRpcMethodAttribute("", RequestNamespace="http://mobile.wms.vendor.example/jaws", ResponseNamespace="http://mobile.wms.vendor.example/jaws", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: XmlElementAttribute("return")]
        public BarrelSearchResponse searchForBarrels(BarrelSearchRequest arg0) {
            // The search criteria travel inside the DTO. This method does not check or change
            // them.
            object[] results = this.Invoke("searchForBarrels", new object[] {
                        arg0});
            return ((BarrelSearchResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginsearchForBarrels(BarrelSearchRequest arg0, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("searchForBarrels", new object[] {
                        arg0}, callback, asyncState);
        }
        
        public BarrelSearchResponse EndsearchForBarrels(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((BarrelSearchResponse)(results[0]));
        }
        
        /// <summary>
        /// The string argument is written as element arg0. Its content is sent as written here.
        /// </summary>
        [SoapRpcMethodAttribute("", RequestNamespace="http://mobile.wms.vendor.example/jaws", ResponseNamespace="http://mobile.wms.vendor.example/jaws", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: XmlElementAttribute("return")]
        public WorksheetDTO locateWorksheet(string arg0) {
            // Invoke does the string escaping as part of XML serialization, so the argument can
            // contain XML-reserved characters.
            object[] results = this.Invoke("locateWorksheet", new object[] {
                        arg0});
            return ((WorksheetDTO)(results[0]));
        }
        
        public System.IAsyncResult BeginlocateWorksheet(string arg0, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("locateWorksheet", new object[] {
                        arg0}, callback, asyncState);
        }
        
        public WorksheetDTO EndlocateWorksheet(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WorksheetDTO)(results[0]));
        }
        
        /// <summary>
        /// This is the only scheduled-jobs operation that takes two strings. They go out as arg0
        /// and arg1.
        /// </summary>
        [SoapRpcMethodAttribute("", RequestNamespace="http://mobile.wms.vendor.example/jaws", ResponseNamespace="http://mobile.wms.vendor.example/jaws", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: XmlArrayAttribute("return")]
        [return: XmlArrayItemAttribute("item", Namespace="http://mobile.wms.vendor.example/jaws")]
        public JobDTO[] getScheduledJobsForOperator(string arg0, string arg1) {
            // The argument order in this array decides which string the server reads as arg0.
            // Swapping the two strings compiles but sends different data.
            object[] results = this.Invoke("getScheduledJobsForOperator", new object[] {
                        arg0,
                        arg1});
            return ((JobDTO[])(results[0]));
        }
        
        public System.IAsyncResult BegingetScheduledJobsForOperator(string arg0, string arg1, System.AsyncCallback callback, object asyncState) {
            // The Begin form must keep the same order as the blocking form, because both produce
            // the same request.
            return this.BeginInvoke("getScheduledJobsForOperator", new object[] {
                        arg0,
                        arg1}, callback, asyncState);
        }
        
        public JobDTO[] EndgetScheduledJobsForOperator(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((JobDTO[])(results[0]));
        }
        
        /// <summary>
        /// Has no parameters. The request element getBarrelAttributes is sent with no children.
        /// </summary>
        [SoapRpcMethodAttribute("", RequestNamespace="http://mobile.wms.vendor.example/jaws", ResponseNamespace="http://mobile.wms.vendor.example/jaws", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: XmlElementAttribute("return")]
        public BarrelAttribDTO getBarrelAttributes() {
            // An empty array, not null, is passed. Invoke expects one entry for each declared
            // parameter, and there are none.
            object[] results = this.Invoke("getBarrelAttributes", new object[0]);
            return ((BarrelAttribDTO)(results[0]));
        }
        
        public System.IAsyncResult BegingetBarrelAttributes(System.AsyncCallback callback, object asyncState) {
            // The Begin form also passes an empty argument array for the same reason.
            return this.BeginInvoke("getBarrelAttributes", new object[0], callback, asyncState);
        }
        
        public BarrelAttribDTO EndgetBarrelAttributes(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((BarrelAttribDTO)(results[0]));
        }
        
        /// <summary>
        /// The result is a plain int, read from the "return" element of the reply.
        /// </summary>
        [SoapRpcMethodAttribute("", RequestNamespace="http://mobile.wms.vendor.example/jaws", ResponseNamespace="http://mobile.wms.vendor.example/jaws", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: XmlElementAttribute("return")]
        public int checkForContents(string arg0) {
            // The single string is sent as arg0.
            object[] results = this.Invoke("checkForContents", new object[] {
                        arg0});
            // The cast unboxes the deserialized value, which works only because the serializer
            // produced a boxed int from the declared return type.
            return ((int)(results[0]));
        }
        
        public System.IAsyncResult BegincheckForContents(string arg0, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("checkForContents", new object[] {
                        arg0}, callback, asyncState);
        }
        
        /// <summary>
        /// Unboxes in the same way as the blocking form.
        /// </summary>
        public int EndcheckForContents(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Sends one string and expects no result. A normal return means a reply without a fault
        /// arrived within the timeout.
        /// </summary>
        [SoapRpcMethodAttribute("", RequestNamespace="http://mobile.wms.vendor.example/jaws", ResponseNamespace="http://mobile.wms.vendor.example/jaws", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        public void ping(string arg0) {
            // This is a blocking round trip like every other operation, so its duration reflects
            // the configured Timeout and the network.
            this.Invoke("ping", new object[] {
                        arg0});
        }
        
        public System.IAsyncResult Beginping(string arg0, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ping", new object[] {
                        arg0}, callback, asyncState);
        }
        
        /// <summary>
        /// Observe the outcome of Beginping here. A failure to reach the server is thrown from this
        /// call.
        /// </summary>
        public void Endping(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Looks up by int and returns one BarrelGroupDTO. Compare locateBarrelGroupWithAssets
        /// below, which has the same signature but a different operation name.
        /// </summary>
        [SoapRpcMethodAttribute("", RequestNamespace="http://mobile.wms.vendor.example/jaws", ResponseNamespace="http://mobile.wms.vendor.example/jaws", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: XmlElementAttribute("return")]
        public BarrelGroupDTO locateBarrelGroup(int arg0) {
            object[] results = this.Invoke("locateBarrelGroup", new object[] {
                        arg0});
            return ((BarrelGroupDTO)(results[0]));
        }
        
        public System.IAsyncResult BeginlocateBarrelGroup(int arg0, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("locateBarrelGroup", new object[] {
                        arg0}, callback, asyncState);
        }
        
        public BarrelGroupDTO EndlocateBarrelGroup(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((BarrelGroupDTO)(results[0]));
        }
        
        /// <summary>
        /// Takes a string and an int, in that order, as arg0 and arg1, and returns a single
        /// SyncDataDTO.
        /// </summary>
        [SoapRpcMethodAttribute("", RequestNamespace="http://mobile.wms.vendor.example/jaws", ResponseNamespace="http://mobile.wms.vendor.example/jaws", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: XmlElementAttribute("return")]
        public SyncDataDTO syncData(string arg0, int arg1) {
            // The int is boxed into the argument array. The serializer writes it as text in
            // element arg1.
            object[] results = this.Invoke("syncData", new object[] {
                        arg0,
                        arg1});
            return ((SyncDataDTO)(results[0]));
        }
        
        /// <summary>
        /// The argument order matches the blocking form. The callback and state come last, as in
        /// every Begin method.
        /// </summary>
        public System.IAsyncResult BeginsyncData(string arg0, int arg1, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("syncData", new object[] {
                        arg0,
                        arg1}, callback, asyncState);
        }
        
        public SyncDataDTO EndsyncData(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((SyncDataDTO)(results[0]));
        }
        
        /// <summary>
        /// Like ping, this sends one string and returns nothing. Failures still throw.
        /// </summary>
        [SoapRpcMethodAttribute("", RequestNamespace="http://mobile.wms.vendor.example/jaws", ResponseNamespace="http://mobile.wms.vendor.example/jaws", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        public void log(string arg0) {
            // Blocks the caller for a full round trip. Use Beginlog when the caller must not wait.
            this.Invoke("log", new object[] {
                        arg0});
        }
        
        public System.IAsyncResult Beginlog(string arg0, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("log", new object[] {
                        arg0}, callback, asyncState);
        }
        
        /// <summary>
        /// Beginlog's errors appear here. Without this call they are lost.
        /// </summary>
        public void Endlog(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// The asset id is sent as a string, not an int, unlike locateBarrel's argument.
        /// </summary>
        [SoapRpcMethodAttribute("", RequestNamespace="http://mobile.wms.vendor.example/jaws", ResponseNamespace="http://mobile.wms.vendor.example/jaws", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: XmlElementAttribute("return")]
        public BarrelDTO locateBarrelFromAssetId(string arg0) {
            object[] results = this.Invoke("locateBarrelFromAssetId", new object[] {
                        arg0});
            return ((BarrelDTO)(results[0]));
        }
        
        public System.IAsyncResult BeginlocateBarrelFromAssetId(string arg0, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("locateBarrelFromAssetId", new object[] {
                        arg0}, callback, asyncState);
        }
        
        public BarrelDTO EndlocateBarrelFromAssetId(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((BarrelDTO)(results[0]));
        }
        
        /// <summary>
        /// The reply is an array of AssetAssocDTO entries named "item" in the service namespace,
        /// wrapped in "return".
        /// </summary>
        [SoapRpcMethodAttribute("", RequestNamespace="http://mobile.wms.vendor.example/jaws", ResponseNamespace="http://mobile.wms.vendor.example/jaws", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: XmlArrayAttribute("return")]
        [return: XmlArrayItemAttribute("item", Namespace="http://mobile.wms.vendor.example/jaws")]
        public AssetAssocDTO[] getAssetIdAssocForVBG(int arg0) {
            // The operation string must match the method name exactly, including its capital
            // letters.
            object[] results = this.Invoke("getAssetIdAssocForVBG", new object[] {
                        arg0});
            return ((AssetAssocDTO[])(results[0]));
        }
        
        public System.IAsyncResult BegingetAssetIdAssocForVBG(int arg0, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getAssetIdAssocForVBG", new object[] {
                        arg0}, callback, asyncState);
        }
        
        public AssetAssocDTO[] EndgetAssetIdAssocForVBG(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((AssetAssocDTO[])(results[0]));
        }
        
        /// <summary>
        /// The reply array has the static element type TypedBaseDTO. The wrapper and item names are
        /// the same as in the other array operations.
        /// </summary>
        [SoapRpcMethodAttribute("", RequestNamespace="http://mobile.wms.vendor.example/jaws", ResponseNamespace="http://mobile.wms.vendor.example/jaws", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: XmlArrayAttribute("return")]
        [return: XmlArrayItemAttribute("item", Namespace="http://mobile.wms.vendor.example/jaws")]
        public TypedBaseDTO[] quickSearch(string arg0) {
            // The single string is sent as arg0. This method adds no trimming or validation.
            object[] results = this.Invoke("quickSearch", new object[] {
                        arg0});
            return ((TypedBaseDTO[])(results[0]));
        }
        
        public System.IAsyncResult BeginquickSearch(string arg0, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("quickSearch", new object[] {
                        arg0}, callback, asyncState);
        }
        
        /// <summary>
        /// Reads a TypedBaseDTO[] with the same layout as the blocking form.
        /// </summary>
        public TypedBaseDTO[] EndquickSearch(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((TypedBaseDTO[])(results[0]));
        }
        
        /// <summary>
        /// Same pattern as moveBarrelGroup, but the request is a MoveBarrelDTO and the reply a
        /// single BarrelDTO.
        /// </summary>
        [SoapRpcMethodAttribute("", RequestNamespace="http://mobile.wms.vendor.example/jaws", ResponseNamespace="http://mobile.wms.vendor.example/jaws", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: XmlElementAttribute("return")]
        public BarrelDTO moveBarrel(MoveBarrelDTO arg0) {
            object[] results = this.Invoke("moveBarrel", new object[] {
                        arg0});
            return ((BarrelDTO)(results[0]));
        }
        
        public System.IAsyncResult BeginmoveBarrel(MoveBarrelDTO arg0, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("moveBarrel", new object[] {
                        arg0}, callback, asyncState);
        }
        
        public BarrelDTO EndmoveBarrel(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((BarrelDTO)(results[0]));
        }
        
        /// <summary>
        /// Has the same argument and return types as locateBarrelGroup. Only the operation name
        /// differs, so the string passed to Invoke is the only thing that selects between them.
        /// </summary>
        [SoapRpcMethodAttribute("", RequestNamespace="http://mobile.wms.vendor.example/jaws", ResponseNamespace="http://mobile.wms.vendor.example/jaws", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: XmlElementAttribute("return")]
        public BarrelGroupDTO locateBarrelGroupWithAssets(int arg0) {
            // Keep this string in step with the method name. If it differed, Invoke would find
            // another method's metadata or none.
            object[] results = this.Invoke("locateBarrelGroupWithAssets", new object[] {
                        arg0});
            return ((BarrelGroupDTO)(results[0]));
        }
        
        public System.IAsyncResult BeginlocateBarrelGroupWithAssets(int arg0, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("locateBarrelGroupWithAssets", new object[] {
                        arg0}, callback, asyncState);
        }
        
        public BarrelGroupDTO EndlocateBarrelGroupWithAssets(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((BarrelGroupDTO)(results[0]));
        }
        
        /// <summary>
        /// Looks a barrel up by int id. Compare locateBarrelFromAssetId, which takes a string.
        /// </summary>
        [SoapRpcMethodAttribute("", RequestNamespace="http://mobile.wms.vendor.example/jaws", ResponseNamespace="http://mobile.wms.vendor.example/jaws", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: XmlElementAttribute("return")]
        public BarrelDTO locateBarrel(int arg0) {
            object[] results = this.Invoke("locateBarrel", new object[] {
                        arg0});
            return ((BarrelDTO)(results[0]));
        }
        
        public System.IAsyncResult BeginlocateBarrel(int arg0, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("locateBarrel", new object[] {
                        arg0}, callback, asyncState);
        }
        
        public BarrelDTO EndlocateBarrel(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((BarrelDTO)(results[0]));
        }
        
        /// <summary>
        /// Takes four arguments, an int followed by three strings, sent as arg0 to arg3. The reply
        /// is one VerifyAssetResponse.
        /// </summary>
        [SoapRpcMethodAttribute("", RequestNamespace="http://mobile.wms.vendor.example/jaws", ResponseNamespace="http://mobile.wms.vendor.example/jaws", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: XmlElementAttribute("return")]
        public VerifyAssetResponse verifyBarrelForReactivateJob(int arg0, string arg1, string arg2, string arg3) {
            // The positions in this array are the only link between the values and arg0 to arg3.
            // Three adjacent strings can be swapped without any compile-time error.
            object[] results = this.Invoke("verifyBarrelForReactivateJob", new object[] {
                        arg0,
                        arg1,
                        arg2,
                        arg3});
            return ((VerifyAssetResponse)(results[0]));
        }
        
        /// <summary>
        /// Must list the four values in the same order as the blocking form.
        /// </summary>
        public System.IAsyncResult BeginverifyBarrelForReactivateJob(int arg0, string arg1, string arg2, string arg3, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("verifyBarrelForReactivateJob", new object[] {
                        arg0,
                        arg1,
                        arg2,
                        arg3}, callback, asyncState);
        }
        
        public VerifyAssetResponse EndverifyBarrelForReactivateJob(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((VerifyAssetResponse)(results[0]));
        }
        
        /// <summary>
        /// Request and reply are each a single DTO, as with searchForBarrels.
        /// </summary>
        [SoapRpcMethodAttribute("", RequestNamespace="http://mobile.wms.vendor.example/jaws", ResponseNamespace="http://mobile.wms.vendor.example/jaws", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: XmlElementAttribute("return")]
        public BarrelGroupSearchResponse searchForBarrelGroups(BarrelGroupSearchRequest arg0) {
            object[] results = this.Invoke("searchForBarrelGroups", new object[] {
                        arg0});
            return ((BarrelGroupSearchResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginsearchForBarrelGroups(BarrelGroupSearchRequest arg0, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("searchForBarrelGroups", new object[] {
                        arg0}, callback, asyncState);
        }
        
        public BarrelGroupSearchResponse EndsearchForBarrelGroups(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((BarrelGroupSearchResponse)(results[0]));
        }
        
        /// <summary>
        /// A further scheduled-jobs query keyed by an int. The reply layout is the same as in the
        /// other JobDTO[] operations.
        /// </summary>
        [SoapRpcMethodAttribute("", RequestNamespace="http://mobile.wms.vendor.example/jaws", ResponseNamespace="http://mobile.wms.vendor.example/jaws", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: XmlArrayAttribute("return")]
        [return: XmlArrayItemAttribute("item", Namespace="http://mobile.wms.vendor.example/jaws")]
        public JobDTO[] getScheduledJobsForBarrel(int arg0) {
            object[] results = this.Invoke("getScheduledJobsForBarrel", new object[] {
                        arg0});
            return ((JobDTO[])(results[0]));
        }
        
        public System.IAsyncResult BegingetScheduledJobsForBarrel(int arg0, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getScheduledJobsForBarrel", new object[] {
                        arg0}, callback, asyncState);
        }
        
        public JobDTO[] EndgetScheduledJobsForBarrel(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((JobDTO[])(results[0]));
        }
        
        /// <summary>
        /// Sends a BarrelAssocDTO and expects no result.
        /// </summary>
        [SoapRpcMethodAttribute("", RequestNamespace="http://mobile.wms.vendor.example/jaws", ResponseNamespace="http://mobile.wms.vendor.example/jaws", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        public void associateBarrels(BarrelAssocDTO arg0) {
            this.Invoke("associateBarrels", new object[] {
                        arg0});
        }
        
        public System.IAsyncResult BeginassociateBarrels(BarrelAssocDTO arg0, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("associateBarrels", new object[] {
                        arg0}, callback, asyncState);
        }
        
        /// <summary>
        /// Call this to learn whether the association request failed.
        /// </summary>
        public void EndassociateBarrels(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Another JobDTO[] query with an int key. Its wrapper and item names are identical to
        /// those above.
        /// </summary>
        [SoapRpcMethodAttribute("", RequestNamespace="http://mobile.wms.vendor.example/jaws", ResponseNamespace="http://mobile.wms.vendor.example/jaws", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: XmlArrayAttribute("return")]
        [return: XmlArrayItemAttribute("item", Namespace="http://mobile.wms.vendor.example/jaws")]
        public JobDTO[] getScheduledJobsForWine(int arg0) {
            object[] results = this.Invoke("getScheduledJobsForWine", new object[] {
                        arg0});
            return ((JobDTO[])(results[0]));
        }
        
        public System.IAsyncResult BegingetScheduledJobsForWine(int arg0, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getScheduledJobsForWine", new object[] {
                        arg0}, callback, asyncState);
        }
        
        public JobDTO[] EndgetScheduledJobsForWine(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((JobDTO[])(results[0]));
        }
        
        /// <summary>
        /// The declared result is object. The runtime type of what comes back depends on how the
        /// reply element is typed, so callers must check it before casting further.
        /// </summary>
        [SoapRpcMethodAttribute("", RequestNamespace="http://mobile.wms.vendor.example/jaws", ResponseNamespace="http://mobile.wms.vendor.example/jaws", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: XmlElementAttribute("return")]
        public object getMobileManager() {
            object[] results = this.Invoke("getMobileManager", new object[0]);
            // This cast cannot fail. It only passes on whatever the serializer produced.
            return ((object)(results[0]));
        }
        
        public System.IAsyncResult BegingetMobileManager(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getMobileManager", new object[0], callback, asyncState);
        }
        
        /// <summary>
        /// Returns the same untyped value as the blocking form.
        /// </summary>
        public object EndgetMobileManager(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((object)(results[0]));
        }
        
        /// <summary>
        /// Same shape as verifyBarrelForReactivateJob, an int and three strings, but with a
        /// different operation name.
        /// </summary>
        [SoapRpcMethodAttribute("", RequestNamespace="http://mobile.wms.vendor.example/jaws", ResponseNamespace="http://mobile.wms.vendor.example/jaws", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: XmlElementAttribute("return")]
        public VerifyAssetResponse verifyBarrelForJob(int arg0, string arg1, string arg2, string arg3) {
            // Argument order matters here exactly as in verifyBarrelForReactivateJob.
            object[] results = this.Invoke("verifyBarrelForJob", new object[] {
                        arg0,
                        arg1,
                        arg2,
                        arg3});
            return ((VerifyAssetResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginverifyBarrelForJob(int arg0, string arg1, string arg2, string arg3, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("verifyBarrelForJob", new object[] {
                        arg0,
                        arg1,
                        arg2,
                        arg3}, callback, asyncState);
        }
        
        public VerifyAssetResponse EndverifyBarrelForJob(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((VerifyAssetResponse)(results[0]));
        }
        
        /// <summary>
        /// Unlike every other operation, the parameters are named username and password. Those
        /// names, not arg0 and arg1, become the child element names on the wire, so renaming either
        /// parameter changes the request.
        /// </summary>
        [SoapRpcMethodAttribute("", RequestNamespace="http://mobile.wms.vendor.example/jaws", ResponseNamespace="http://mobile.wms.vendor.example/jaws", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: XmlElementAttribute("return")]
        public AuthResponse login(string username, string password) {
            // The values are placed in the SOAP body as given. Any session or token handling
            // depends on what the caller does with the returned AuthResponse.
            object[] results = this.Invoke("login", new object[] {
                        username,
                        password});
            return ((AuthResponse)(results[0]));
        }
        
        /// <summary>
        /// The Begin form keeps the same parameter names. The wire names come from the blocking
        /// method's signature in any case.
        /// </summary>
        public System.IAsyncResult Beginlogin(string username, string password, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("login", new object[] {
                        username,
                        password}, callback, asyncState);
        }
        
        public AuthResponse Endlogin(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((AuthResponse)(results[0]));
        }
        
        /// <summary>
        /// Returns an array of CompositionDTO entries with the usual "return" wrapper and "item"
        /// children.
        /// </summary>
        [SoapRpcMethodAttribute("", RequestNamespace="http://mobile.wms.vendor.example/jaws", ResponseNamespace="http://mobile.wms.vendor.example/jaws", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: XmlArrayAttribute("return")]
        [return: XmlArrayItemAttribute("item", Namespace="http://mobile.wms.vendor.example/jaws")]
        public CompositionDTO[] getCompositionForWine(int arg0) {
            object[] results = this.Invoke("getCompositionForWine", new object[] {
                        arg0});
            return ((CompositionDTO[])(results[0]));
        }
        
        public System.IAsyncResult BegingetCompositionForWine(int arg0, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getCompositionForWine", new object[] {
                        arg0}, callback, asyncState);
        }
        
        public CompositionDTO[] EndgetCompositionForWine(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CompositionDTO[])(results[0]));
        }
        
        /// <summary>
        /// Sends a BarrelDTO and an int as arg0 and arg1. The reply is an AssetAssocDTO[] rather
        /// than the saved barrel.
        /// </summary>
        [SoapRpcMethodAttribute("", RequestNamespace="http://mobile.wms.vendor.example/jaws", ResponseNamespace="http://mobile.wms.vendor.example/jaws", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: XmlArrayAttribute("return")]
        [return: XmlArrayItemAttribute("item", Namespace="http://mobile.wms.vendor.example/jaws")]
        public AssetAssocDTO[] addBarrel(BarrelDTO arg0, int arg1) {
            // The DTO comes first and the int second. This order must match the parameter list.
            object[] results = this.Invoke("addBarrel", new object[] {
                        arg0,
                        arg1});
            return ((AssetAssocDTO[])(results[0]));
        }
        
        public System.IAsyncResult BeginaddBarrel(BarrelDTO arg0, int arg1, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("addBarrel", new object[] {
                        arg0,
                        arg1}, callback, asyncState);
        }
        
        public AssetAssocDTO[] EndaddBarrel(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((AssetAssocDTO[])(results[0]));
        }
        
        /// <summary>
        /// The reply wrapper here is named storageAreaList, not "return". Making it match the other
        /// operations would stop the list from being read.
        /// </summary>
        [SoapRpcMethodAttribute("", RequestNamespace="http://mobile.wms.vendor.example/jaws", ResponseNamespace="http://mobile.wms.vendor.example/jaws", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: XmlArrayAttribute("storageAreaList")]
        [return: XmlArrayItemAttribute("item", Namespace="http://mobile.wms.vendor.example/jaws")]
        public CodedDTO[] getStorageAreas() {
            // No parameters, so an empty argument array is passed.
            object[] results = this.Invoke("getStorageAreas", new object[0]);
            return ((CodedDTO[])(results[0]));
        }
        
        public System.IAsyncResult BegingetStorageAreas(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getStorageAreas", new object[0], callback, asyncState);
        }
        
        /// <summary>
        /// Reads CodedDTO[] using the storageAreaList wrapper from the blocking method's
        /// attributes.
        /// </summary>
        public CodedDTO[] EndgetStorageAreas(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CodedDTO[])(results[0]));
        }
        
        /// <summary>
        /// The reply is a string array whose entries are named "errors". The two array parameters
        /// each carry their own XmlArrayItem, so their entries go out as "item" elements inside
        /// arg1 and arg2.
        /// </summary>
        [SoapRpcMethodAttribute("", RequestNamespace="http://mobile.wms.vendor.example/jaws", ResponseNamespace="http://mobile.wms.vendor.example/jaws", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: XmlArrayAttribute("return")]
        [return: XmlArrayItemAttribute("errors", Namespace="http://mobile.wms.vendor.example/jaws")]
        public string[] loadupVBG(int arg0, [XmlArrayItemAttribute("item", Namespace="http://mobile.wms.vendor.example/jaws")] StackCoordDTO[] arg1, [XmlArrayItemAttribute("item", Namespace="http://mobile.wms.vendor.example/jaws")] AssetAssocDTO[] arg2) {
            // Three arguments in order: the int, the StackCoordDTO[] and the AssetAssocDTO[].
            // Arrays are passed as single entries of the argument array, not spread out.
            object[] results = this.Invoke("loadupVBG", new object[] {
                        arg0,
                        arg1,
                        arg2});
            return ((string[])(results[0]));
        }
        
        /// <summary>
        /// This overload carries no parameter attributes. BeginInvoke uses the item names declared
        /// on loadupVBG's parameters, found through the operation name.
        /// </summary>
        public System.IAsyncResult BeginloadupVBG(int arg0, StackCoordDTO[] arg1, AssetAssocDTO[] arg2, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("loadupVBG", new object[] {
                        arg0,
                        arg1,
                        arg2}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the "errors" strings from the reply.
        /// </summary>
        public string[] EndloadupVBG(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string[])(results[0]));
        }
        
        /// <summary>
        /// Has no arguments and returns a single CoordAttribDTO, in the same pattern as
        /// getBarrelAttributes.
        /// </summary>
        [SoapRpcMethodAttribute("", RequestNamespace="http://mobile.wms.vendor.example/jaws", ResponseNamespace="http://mobile.wms.vendor.example/jaws", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: XmlElementAttribute("return")]
        public CoordAttribDTO getCoordAttributes() {
            object[] results = this.Invoke("getCoordAttributes", new object[0]);
            return ((CoordAttribDTO)(results[0]));
        }
        
        public System.IAsyncResult BegingetCoordAttributes(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getCoordAttributes", new object[0], callback, asyncState);
        }
        
        public CoordAttribDTO EndgetCoordAttributes(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CoordAttribDTO)(results[0]));
        }
        
        /// <summary>
        /// Has no arguments and no result. Only a fault or transport error signals failure.
        /// </summary>
        [SoapRpcMethodAttribute("", RequestNamespace="http://mobile.wms.vendor.example/jaws", ResponseNamespace="http://mobile.wms.vendor.example/jaws", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        public void destroy() {
            // The empty array matches the empty parameter list.
            this.Invoke("destroy", new object[0]);
        }
        
        public System.IAsyncResult Begindestroy(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("destroy", new object[0], callback, asyncState);
        }
        
        /// <summary>
        /// Like the other End methods without a result, this is where an error from Begindestroy is
        /// thrown.
        /// </summary>
        public void Enddestroy(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
    }
}
