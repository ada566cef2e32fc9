namespace beldeVan.PSTeamSecureService {
    using System;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5420")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://psteamwcf/")]
    public enum ComparisonOperator {
        
        /// <remarks/>
        equals,
        
        /// <remarks/>
        greater,
        
        /// <remarks/>
        less,
        
        /// <remarks/>
        startswith,
        
        /// <remarks/>
        contains,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5420")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://psteamwcf/")]
    public enum CustomFieldExistenceStatus {
        
        /// <remarks/>
        Exists,
        
        /// <remarks/>
        DeletedNoHistory,
        
        /// <remarks/>
        DeletedSameType,
        
        /// <remarks/>
        DeletedDifferentType,
        
        /// <remarks/>
        DeletedTotally,
        
        /// <remarks/>
        NeverExisted,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5420")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://psteamwcf/")]
    public enum DocumentType {
        
        /// <remarks/>
        UNKNOWN,
        
        /// <remarks/>
        DOCUMENT,
        
        /// <remarks/>
        FOLDER,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5420")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://psteamwcf/")]
    public enum MessageFormat {
        
        /// <remarks/>
        TEXT,
        
        /// <remarks/>
        HTML,
    }
}
