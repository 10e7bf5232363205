namespace Captures.goSCRegService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GoSAdvertisement", Namespace="http://schemas.datacontract.org/2004/07/goSCRegService")]
    [System.SerializableAttribute()]
    public partial class GoSAdvertisement {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int AdvertId { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Title { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string URL { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UserID { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GoSService1Client : System.ServiceModel.ClientBase<Captures.goSCRegService.IGoSService1> {
        
        /// <summary>
        /// Takes the endpoint for goSCRegService.IGoSService1 from the application's configuration.
        /// </summary>
        public GoSService1Client() {
        }
        
        public Captures.goSCRegService.GoSAdvertisement GetAdvertByUserID(string userID) {
            return base.Channel.GetAdvertByUserID(userID);
        }
    }
}
