/*
 * Data holder for one broadcast message, with no logic of its own. It carries an identifier,
 * English and Arabic texts, flags for individual delivery and for attachments, an optional expiry
 * date, a document URL, and grouped English and Arabic texts.
 */
namespace VeltaLor.LogInInfrastructure.Models {
    using System;
    
    
    public class BroadCastMessageModel {
        
        public string MessageId{ get; set;}
        
        public string MessageTextEnglish{ get; set;}
        
        public string MessageTextArabic{ get; set;}
        
        public bool IsIndividual{ get; set;}
        
        public bool HasAttachement{ get; set;}
        
        public Nullable<System.DateTime> ExpirationDate{ get; set;}
        
        public string DocUrl{ get; set;}
        
        public string EngBroadCastMessagesInGroup{ get; set;}
        
        public string AraBroadCastMessagesInGroup{ get; set;}
    }
}
