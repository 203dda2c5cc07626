/*
 * Converts XML messages between text bytes and the compact binary XML encoding, using one fixed
 * XmlDictionary of names, namespace URIs and values that the static constructor builds once.
 * Encode parses the input with a text XmlReader and writes each node through a binary
 * XmlDictionaryWriter. Decode goes the other way, from a binary XmlDictionaryReader to a text
 * XmlWriter. In both directions CommonUtility.CopyXml does the node-by-node copy, and the method
 * then flushes the writer and takes a snapshot of an in-memory stream. Binary XML can store a
 * dictionary string as its position in the dictionary, so the order of the entries is part of the
 * byte format. Both methods, and anything else that exchanges these bytes, must use the same list
 * in the same order.
 */
using System.IO;
using System.Xml;
using ZenreNor.PlatformServices.Shared.Utilities;

namespace ZenreNor.PlatformServices.Client.Connectivity
{
    /// <summary>
    /// Implements a binary soap encoder that uses the binary xml encoding format.
    /// </summary>
    public static class BinarySoapEncoder {
        /// <summary>
        /// Single table handed to both the binary writer in Encode and the binary reader in Decode.
        /// Each string's key is its position in the order of Add calls, counted from zero. Bytes
        /// written with one ordering therefore read back correctly only with that same ordering.
        /// </summary>
        private static readonly XmlDictionary _dictionary;

        /// <summary>
        /// Initializes static members of the <see cref="BinarySoapEncoder" /> class.
        /// </summary>
        static BinarySoapEncoder() {
            // Runs once, before the first use of Encode or Decode, so the table is complete before
            // any message is processed. Add hands out keys in sequence: "mustUnderstand" below
            // gets key 0, "Envelope" gets key 1, the next namespace URI gets key 2, and so on.
            // Inserting, removing or reordering any entry shifts the key of every later string, so
            // data encoded before the change would decode to the wrong names. New strings can only
            // be appended after the last entry without breaking existing data.
            _dictionary = new XmlDictionary();
            _dictionary.Add("mustUnderstand");
            // Worked example: an Envelope element in the namespace added on the next line can be
            // written by the binary writer as keys 1 and 2 instead of the two full strings, which
            // is where the size saving comes from. The reader turns 1 and 2 back into the same
            // text only because it holds this same table.
            _dictionary.Add("Envelope");
            // Namespace URIs are stored as exact whole strings. A message whose namespace differs
            // by even one character gets no key from this entry, and the binary writer then
            // carries that text in full.
            _dictionary.Add("http://www.w3.org/2003/05/soap-envelope");
            _dictionary.Add("http://www.w3.org/2005/08/addressing");
            _dictionary.Add("Header");
            _dictionary.Add("Action");
            _dictionary.Add("To");
            _dictionary.Add("Body");
            _dictionary.Add("Algorithm");
            _dictionary.Add("RelatesTo");
            _dictionary.Add("http://www.w3.org/2005/08/addressing/anonymous");
            _dictionary.Add("URI");
            _dictionary.Add("Reference");
            _dictionary.Add("MessageID");
            _dictionary.Add("Id");
            _dictionary.Add("Identifier");
            _dictionary.Add("http://schemas.xmlsoap.org/ws/2005/02/rm");
            _dictionary.Add("Transforms");
            _dictionary.Add("Transform");
            _dictionary.Add("DigestMethod");
            _dictionary.Add("DigestValue");
            _dictionary.Add("Address");
            _dictionary.Add("ReplyTo");
            _dictionary.Add("SequenceAcknowledgement");
            _dictionary.Add("AcknowledgementRange");
            _dictionary.Add("Upper");
            _dictionary.Add("Lower");
            _dictionary.Add("BufferRemaining");
            _dictionary.Add("http://schemas.microsoft.com/ws/2006/05/rm");
            _dictionary.Add("http://schemas.xmlsoap.org/ws/2005/02/rm/SequenceAcknowledgement");
            _dictionary.Add("SecurityTokenReference");
            _dictionary.Add("Sequence");
            _dictionary.Add("MessageNumber");
            _dictionary.Add("http://www.w3.org/2000/09/xmldsig#");
            _dictionary.Add("http://www.w3.org/2000/09/xmldsig#enveloped-signature");
            _dictionary.Add("KeyInfo");
            _dictionary.Add("http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd");
            _dictionary.Add("http://www.w3.org/2001/04/xmlenc#");
            _dictionary.Add("http://schemas.xmlsoap.org/ws/2005/02/sc");
            _dictionary.Add("DerivedKeyToken");
            _dictionary.Add("Nonce");
            _dictionary.Add("Signature");
            _dictionary.Add("SignedInfo");
            _dictionary.Add("CanonicalizationMethod");
            _dictionary.Add("SignatureMethod");
            _dictionary.Add("SignatureValue");
            _dictionary.Add("DataReference");
            _dictionary.Add("EncryptedData");
            _dictionary.Add("EncryptionMethod");
            _dictionary.Add("CipherData");
            _dictionary.Add("CipherValue");
            _dictionary.Add("http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd");
            _dictionary.Add("Security");
            _dictionary.Add("Timestamp");
            _dictionary.Add("Created");
            _dictionary.Add("Expires");
            _dictionary.Add("Length");
            _dictionary.Add("ReferenceList");
            _dictionary.Add("ValueType");
            _dictionary.Add("Type");
            _dictionary.Add("EncryptedHeader");
            _dictionary.Add("http://docs.oasis-open.org/wss/oasis-wss-wssecurity-secext-1.1.xsd");
            _dictionary.Add("RequestSecurityTokenResponseCollection");
            _dictionary.Add("http://schemas.xmlsoap.org/ws/2005/02/trust");
            _dictionary.Add("http://schemas.xmlsoap.org/ws/2005/02/trust#BinarySecret");
            _dictionary.Add("http://schemas.microsoft.com/ws/2006/02/transactions");
            // Short entries like this one-letter string are keyed the same way as the long URIs.
            // The table does not tell prefixes, names and values apart; it only maps each exact
            // string to a number.
            _dictionary.Add("s");
            _dictionary.Add("Fault");
            // Lookups are case-sensitive, so this entry and the lower-case form added first are
            // separate strings with separate keys. The same holds for the role/Role and
            // Detail/detail pairs further down.
            _dictionary.Add("MustUnderstand");
            _dictionary.Add("role");
            _dictionary.Add("relay");
            _dictionary.Add("Code");
            _dictionary.Add("Reason");
            _dictionary.Add("Text");
            _dictionary.Add("Node");
            _dictionary.Add("Role");
            _dictionary.Add("Detail");
            _dictionary.Add("Value");
            _dictionary.Add("Subcode");
            _dictionary.Add("NotUnderstood");
            _dictionary.Add("qname");
            // A one-character entry holding a double quote; it is matched as an exact string like
            // any other entry.
            _dictionary.Add("\"");
            _dictionary.Add("From");
            _dictionary.Add("FaultTo");
            _dictionary.Add("EndpointReference");
            _dictionary.Add("PortType");
            _dictionary.Add("ServiceName");
            _dictionary.Add("PortName");
            _dictionary.Add("ReferenceProperties");
            _dictionary.Add("RelationshipType");
            _dictionary.Add("Reply");
            _dictionary.Add("a");
            _dictionary.Add("http://schemas.xmlsoap.org/ws/2006/02/addressingidentity");
            _dictionary.Add("Identity");
            _dictionary.Add("Spn");
            _dictionary.Add("Upn");
            _dictionary.Add("Rsa");
            _dictionary.Add("Dns");
            _dictionary.Add("X509v3Certificate");
            _dictionary.Add("http://www.w3.org/2005/08/addressing/fault");
            _dictionary.Add("ReferenceParameters");
            _dictionary.Add("IsReferenceParameter");
            _dictionary.Add("http://www.w3.org/2005/08/addressing/reply");
            _dictionary.Add("http://www.w3.org/2005/08/addressing/none");
            _dictionary.Add("Metadata");
            _dictionary.Add("http://schemas.xmlsoap.org/ws/2004/08/addressing");
            _dictionary.Add("http://schemas.xmlsoap.org/ws/2004/08/addressing/role/anonymous");
            _dictionary.Add("http://schemas.xmlsoap.org/ws/2004/08/addressing/fault");
            _dictionary.Add("http://schemas.xmlsoap.org/ws/2004/06/addressingex");
            _dictionary.Add("RedirectTo");
            _dictionary.Add("Via");
            _dictionary.Add("http://www.w3.org/2001/10/xml-exc-c14n#");
            _dictionary.Add("PrefixList");
            _dictionary.Add("InclusiveNamespaces");
            _dictionary.Add("ec");
            _dictionary.Add("SecurityContextToken");
            _dictionary.Add("Generation");
            _dictionary.Add("Label");
            _dictionary.Add("Offset");
            _dictionary.Add("Properties");
            _dictionary.Add("Cookie");
            _dictionary.Add("wsc");
            _dictionary.Add("http://schemas.xmlsoap.org/ws/2004/04/sc");
            _dictionary.Add("http://schemas.xmlsoap.org/ws/2004/04/security/sc/dk");
            _dictionary.Add("http://schemas.xmlsoap.org/ws/2004/04/security/sc/sct");
            _dictionary.Add("http://schemas.xmlsoap.org/ws/2004/04/security/trust/RST/SCT");
            _dictionary.Add("http://schemas.xmlsoap.org/ws/2004/04/security/trust/RSTR/SCT");
            _dictionary.Add("RenewNeeded");
            _dictionary.Add("BadContextToken");
            _dictionary.Add("c");
            _dictionary.Add("http://schemas.xmlsoap.org/ws/2005/02/sc/dk");
            _dictionary.Add("http://schemas.xmlsoap.org/ws/2005/02/sc/sct");
            _dictionary.Add("http://schemas.xmlsoap.org/ws/2005/02/trust/RST/SCT");
            _dictionary.Add("http://schemas.xmlsoap.org/ws/2005/02/trust/RSTR/SCT");
            _dictionary.Add("http://schemas.xmlsoap.org/ws/2005/02/trust/RST/SCT/Renew");
            _dictionary.Add("http://schemas.xmlsoap.org/ws/2005/02/trust/RSTR/SCT/Renew");
            _dictionary.Add("http://schemas.xmlsoap.org/ws/2005/02/trust/RST/SCT/Cancel");
            _dictionary.Add("http://schemas.xmlsoap.org/ws/2005/02/trust/RSTR/SCT/Cancel");
            _dictionary.Add("http://www.w3.org/2001/04/xmlenc#aes128-cbc");
            _dictionary.Add("http://www.w3.org/2001/04/xmlenc#kw-aes128");
            _dictionary.Add("http://www.w3.org/2001/04/xmlenc#aes192-cbc");
            _dictionary.Add("http://www.w3.org/2001/04/xmlenc#kw-aes192");
            _dictionary.Add("http://www.w3.org/2001/04/xmlenc#aes256-cbc");
            _dictionary.Add("http://www.w3.org/2001/04/xmlenc#kw-aes256");
            _dictionary.Add("http://www.w3.org/2001/04/xmlenc#des-cbc");
            _dictionary.Add("http://www.w3.org/2000/09/xmldsig#dsa-sha1");
            _dictionary.Add("http://www.w3.org/2001/10/xml-exc-c14n#WithComments");
            _dictionary.Add("http://www.w3.org/2000/09/xmldsig#hmac-sha1");
            _dictionary.Add("http://www.w3.org/2001/04/xmldsig-more#hmac-sha256");
            _dictionary.Add("http://schemas.xmlsoap.org/ws/2005/02/sc/dk/p_sha1");
            _dictionary.Add("http://www.w3.org/2001/04/xmlenc#ripemd160");
            _dictionary.Add("http://www.w3.org/2001/04/xmlenc#rsa-oaep-mgf1p");
            _dictionary.Add("http://www.w3.org/2000/09/xmldsig#rsa-sha1");
            _dictionary.Add("http://www.w3.org/2001/04/xmldsig-more#rsa-sha256");
            _dictionary.Add("http://www.w3.org/2001/04/xmlenc#rsa-1_5");
            _dictionary.Add("http://www.w3.org/2000/09/xmldsig#sha1");
            _dictionary.Add("http://www.w3.org/2001/04/xmlenc#sha256");
            _dictionary.Add("http://www.w3.org/2001/04/xmlenc#sha512");
            _dictionary.Add("http://www.w3.org/2001/04/xmlenc#tripledes-cbc");
            _dictionary.Add("http://www.w3.org/2001/04/xmlenc#kw-tripledes");
            _dictionary.Add("http://schemas.xmlsoap.org/2005/02/trust/tlsnego#TLS_Wrap");
            _dictionary.Add("http://schemas.xmlsoap.org/2005/02/trust/spnego#GSS_Wrap");
            _dictionary.Add("http://schemas.microsoft.com/ws/2006/05/security");
            _dictionary.Add("dnse");
            _dictionary.Add("o");
            _dictionary.Add("Password");
            _dictionary.Add("PasswordText");
            _dictionary.Add("Username");
            _dictionary.Add("UsernameToken");
            _dictionary.Add("BinarySecurityToken");
            _dictionary.Add("EncodingType");
            _dictionary.Add("KeyIdentifier");
            _dictionary.Add("http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-soap-message-security-1.0#Base64Binary");
            _dictionary.Add("http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-soap-message-security-1.0#HexBinary");
            _dictionary.Add("http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-soap-message-security-1.0#Text");
            _dictionary.Add("http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-x509-token-profile-1.0#X509SubjectKeyIdentifier");
            _dictionary.Add("http://docs.oasis-open.org/wss/oasis-wss-kerberos-token-profile-1.1#GSS_Kerberosv5_AP_REQ");
            _dictionary.Add("http://docs.oasis-open.org/wss/oasis-wss-kerberos-token-profile-1.1#GSS_Kerberosv5_AP_REQ1510");
            _dictionary.Add("http://docs.oasis-open.org/wss/oasis-wss-saml-token-profile-1.0#SAMLAssertionID");
            _dictionary.Add("Assertion");
            _dictionary.Add("urn:oasis:names:tc:SAML:1.0:assertion");
            _dictionary.Add("http://docs.oasis-open.org/wss/oasis-wss-rel-token-profile-1.0.pdf#license");
            _dictionary.Add("FailedAuthentication");
            _dictionary.Add("InvalidSecurityToken");
            _dictionary.Add("InvalidSecurity");
            _dictionary.Add("k");
            _dictionary.Add("SignatureConfirmation");
            _dictionary.Add("TokenType");
            _dictionary.Add("http://docs.oasis-open.org/wss/oasis-wss-soap-message-security-1.1#ThumbprintSHA1");
            _dictionary.Add("http://docs.oasis-open.org/wss/oasis-wss-soap-message-security-1.1#EncryptedKey");
            _dictionary.Add("http://docs.oasis-open.org/wss/oasis-wss-soap-message-security-1.1#EncryptedKeySHA1");
            _dictionary.Add("http://docs.oasis-open.org/wss/oasis-wss-saml-token-profile-1.1#SAMLV1.1");
            _dictionary.Add("http://docs.oasis-open.org/wss/oasis-wss-saml-token-profile-1.1#SAMLV2.0");
            _dictionary.Add("http://docs.oasis-open.org/wss/oasis-wss-saml-token-profile-1.1#SAMLID");
            _dictionary.Add("AUTH-HASH");
            _dictionary.Add("RequestSecurityTokenResponse");
            _dictionary.Add("KeySize");
            _dictionary.Add("RequestedTokenReference");
            _dictionary.Add("AppliesTo");
            _dictionary.Add("Authenticator");
            _dictionary.Add("CombinedHash");
            _dictionary.Add("BinaryExchange");
            _dictionary.Add("Lifetime");
            _dictionary.Add("RequestedSecurityToken");
            _dictionary.Add("Entropy");
            _dictionary.Add("RequestedProofToken");
            _dictionary.Add("ComputedKey");
            _dictionary.Add("RequestSecurityToken");
            _dictionary.Add("RequestType");
            _dictionary.Add("Context");
            _dictionary.Add("BinarySecret");
            _dictionary.Add("http://schemas.xmlsoap.org/ws/2005/02/trust/spnego");
            _dictionary.Add("http://schemas.xmlsoap.org/ws/2005/02/trust/tlsnego");
            _dictionary.Add("wst");
            _dictionary.Add("http://schemas.xmlsoap.org/ws/2004/04/trust");
            _dictionary.Add("http://schemas.xmlsoap.org/ws/2004/04/security/trust/RST/Issue");
            _dictionary.Add("http://schemas.xmlsoap.org/ws/2004/04/security/trust/RSTR/Issue");
            _dictionary.Add("http://schemas.xmlsoap.org/ws/2004/04/security/trust/Issue");
            _dictionary.Add("http://schemas.xmlsoap.org/ws/2004/04/security/trust/CK/PSHA1");
            _dictionary.Add("http://schemas.xmlsoap.org/ws/2004/04/security/trust/SymmetricKey");
            _dictionary.Add("http://schemas.xmlsoap.org/ws/2004/04/security/trust/Nonce");
            _dictionary.Add("KeyType");
            _dictionary.Add("http://schemas.xmlsoap.org/ws/2004/04/trust/SymmetricKey");
            _dictionary.Add("http://schemas.xmlsoap.org/ws/2004/04/trust/PublicKey");
            _dictionary.Add("Claims");
            _dictionary.Add("InvalidRequest");
            _dictionary.Add("RequestFailed");
            _dictionary.Add("SignWith");
            _dictionary.Add("EncryptWith");
            _dictionary.Add("EncryptionAlgorithm");
            _dictionary.Add("CanonicalizationAlgorithm");
            _dictionary.Add("ComputedKeyAlgorithm");
            _dictionary.Add("UseKey");
            _dictionary.Add("http://schemas.microsoft.com/net/2004/07/secext/WS-SPNego");
            _dictionary.Add("http://schemas.microsoft.com/net/2004/07/secext/TLSNego");
            _dictionary.Add("t");
            _dictionary.Add("http://schemas.xmlsoap.org/ws/2005/02/trust/RST/Issue");
            _dictionary.Add("http://schemas.xmlsoap.org/ws/2005/02/trust/RSTR/Issue");
            _dictionary.Add("http://schemas.xmlsoap.org/ws/2005/02/trust/Issue");
            _dictionary.Add("http://schemas.xmlsoap.org/ws/2005/02/trust/SymmetricKey");
            _dictionary.Add("http://schemas.xmlsoap.org/ws/2005/02/trust/CK/PSHA1");
            _dictionary.Add("http://schemas.xmlsoap.org/ws/2005/02/trust/Nonce");
            _dictionary.Add("RenewTarget");
            _dictionary.Add("CancelTarget");
            _dictionary.Add("RequestedTokenCancelled");
            _dictionary.Add("RequestedAttachedReference");
            _dictionary.Add("RequestedUnattachedReference");
            _dictionary.Add("IssuedTokens");
            _dictionary.Add("http://schemas.xmlsoap.org/ws/2005/02/trust/Renew");
            _dictionary.Add("http://schemas.xmlsoap.org/ws/2005/02/trust/Cancel");
            _dictionary.Add("http://schemas.xmlsoap.org/ws/2005/02/trust/PublicKey");
            _dictionary.Add("Access");
            _dictionary.Add("AccessDecision");
            _dictionary.Add("Advice");
            _dictionary.Add("AssertionID");
            _dictionary.Add("AssertionIDReference");
            _dictionary.Add("Attribute");
            _dictionary.Add("AttributeName");
            _dictionary.Add("AttributeNamespace");
            _dictionary.Add("AttributeStatement");
            _dictionary.Add("AttributeValue");
            _dictionary.Add("Audience");
            _dictionary.Add("AudienceRestrictionCondition");
            _dictionary.Add("AuthenticationInstant");
            _dictionary.Add("AuthenticationMethod");
            _dictionary.Add("AuthenticationStatement");
            _dictionary.Add("AuthorityBinding");
            _dictionary.Add("AuthorityKind");
            _dictionary.Add("AuthorizationDecisionStatement");
            _dictionary.Add("Binding");
            _dictionary.Add("Condition");
            _dictionary.Add("Conditions");
            _dictionary.Add("Decision");
            _dictionary.Add("DoNotCacheCondition");
            _dictionary.Add("Evidence");
            _dictionary.Add("IssueInstant");
            _dictionary.Add("Issuer");
            _dictionary.Add("Location");
            _dictionary.Add("MajorVersion");
            _dictionary.Add("MinorVersion");
            _dictionary.Add("NameIdentifier");
            _dictionary.Add("Format");
            _dictionary.Add("NameQualifier");
            _dictionary.Add("Namespace");
            _dictionary.Add("NotBefore");
            _dictionary.Add("NotOnOrAfter");
            _dictionary.Add("saml");
            _dictionary.Add("Statement");
            _dictionary.Add("Subject");
            _dictionary.Add("SubjectConfirmation");
            _dictionary.Add("SubjectConfirmationData");
            _dictionary.Add("ConfirmationMethod");
            _dictionary.Add("urn:oasis:names:tc:SAML:1.0:cm:holder-of-key");
            _dictionary.Add("urn:oasis:names:tc:SAML:1.0:cm:sender-vouches");
            _dictionary.Add("SubjectLocality");
            _dictionary.Add("DNSAddress");
            _dictionary.Add("IPAddress");
            _dictionary.Add("SubjectStatement");
            _dictionary.Add("urn:oasis:names:tc:SAML:1.0:am:unspecified");
            _dictionary.Add("xmlns");
            _dictionary.Add("Resource");
            // Differs from the earlier Username entry only in the case of one letter, so both have
            // their own keys. Removing either one as an apparent duplicate would shift every key
            // after it.
            _dictionary.Add("UserName");
            _dictionary.Add("urn:oasis:names:tc:SAML:1.1:nameid-format:WindowsDomainQualifiedName");
            _dictionary.Add("EmailName");
            _dictionary.Add("urn:oasis:names:tc:SAML:1.1:nameid-format:emailAddress");
            _dictionary.Add("u");
            _dictionary.Add("ChannelInstance");
            _dictionary.Add("http://schemas.microsoft.com/ws/2005/02/duplex");
            _dictionary.Add("Encoding");
            _dictionary.Add("MimeType");
            _dictionary.Add("CarriedKeyName");
            _dictionary.Add("Recipient");
            _dictionary.Add("EncryptedKey");
            _dictionary.Add("KeyReference");
            _dictionary.Add("e");
            _dictionary.Add("http://www.w3.org/2001/04/xmlenc#Element");
            _dictionary.Add("http://www.w3.org/2001/04/xmlenc#Content");
            _dictionary.Add("KeyName");
            _dictionary.Add("MgmtData");
            _dictionary.Add("KeyValue");
            _dictionary.Add("RSAKeyValue");
            _dictionary.Add("Modulus");
            _dictionary.Add("Exponent");
            _dictionary.Add("X509Data");
            _dictionary.Add("X509IssuerSerial");
            _dictionary.Add("X509IssuerName");
            _dictionary.Add("X509SerialNumber");
            _dictionary.Add("X509Certificate");
            _dictionary.Add("AckRequested");
            _dictionary.Add("http://schemas.xmlsoap.org/ws/2005/02/rm/AckRequested");
            _dictionary.Add("AcksTo");
            _dictionary.Add("Accept");
            _dictionary.Add("CreateSequence");
            _dictionary.Add("http://schemas.xmlsoap.org/ws/2005/02/rm/CreateSequence");
            _dictionary.Add("CreateSequenceRefused");
            _dictionary.Add("CreateSequenceResponse");
            _dictionary.Add("http://schemas.xmlsoap.org/ws/2005/02/rm/CreateSequenceResponse");
            _dictionary.Add("FaultCode");
            _dictionary.Add("InvalidAcknowledgement");
            _dictionary.Add("LastMessage");
            _dictionary.Add("http://schemas.xmlsoap.org/ws/2005/02/rm/LastMessage");
            _dictionary.Add("LastMessageNumberExceeded");
            _dictionary.Add("MessageNumberRollover");
            _dictionary.Add("Nack");
            _dictionary.Add("netrm");
            _dictionary.Add("Offer");
            _dictionary.Add("r");
            _dictionary.Add("SequenceFault");
            _dictionary.Add("SequenceTerminated");
            _dictionary.Add("TerminateSequence");
            _dictionary.Add("http://schemas.xmlsoap.org/ws/2005/02/rm/TerminateSequence");
            _dictionary.Add("UnknownSequence");
            _dictionary.Add("http://schemas.microsoft.com/ws/2006/02/tx/oletx");
            _dictionary.Add("oletx");
            _dictionary.Add("OleTxTransaction");
            _dictionary.Add("PropagationToken");
            _dictionary.Add("http://schemas.xmlsoap.org/ws/2004/10/wscoor");
            _dictionary.Add("wscoor");
            _dictionary.Add("CreateCoordinationContext");
            _dictionary.Add("CreateCoordinationContextResponse");
            _dictionary.Add("CoordinationContext");
            _dictionary.Add("CurrentContext");
            _dictionary.Add("CoordinationType");
            _dictionary.Add("RegistrationService");
            _dictionary.Add("Register");
            _dictionary.Add("RegisterResponse");
            _dictionary.Add("ProtocolIdentifier");
            _dictionary.Add("CoordinatorProtocolService");
            _dictionary.Add("ParticipantProtocolService");
            _dictionary.Add("http://schemas.xmlsoap.org/ws/2004/10/wscoor/CreateCoordinationContext");
            _dictionary.Add("http://schemas.xmlsoap.org/ws/2004/10/wscoor/CreateCoordinationContextResponse");
            _dictionary.Add("http://schemas.xmlsoap.org/ws/2004/10/wscoor/Register");
            _dictionary.Add("http://schemas.xmlsoap.org/ws/2004/10/wscoor/RegisterResponse");
            _dictionary.Add("http://schemas.xmlsoap.org/ws/2004/10/wscoor/fault");
            _dictionary.Add("ActivationCoordinatorPortType");
            _dictionary.Add("RegistrationCoordinatorPortType");
            _dictionary.Add("InvalidState");
            _dictionary.Add("InvalidProtocol");
            _dictionary.Add("InvalidParameters");
            _dictionary.Add("NoActivity");
            _dictionary.Add("ContextRefused");
            _dictionary.Add("AlreadyRegistered");
            _dictionary.Add("http://schemas.xmlsoap.org/ws/2004/10/wsat");
            _dictionary.Add("wsat");
            _dictionary.Add("http://schemas.xmlsoap.org/ws/2004/10/wsat/Completion");
            _dictionary.Add("http://schemas.xmlsoap.org/ws/2004/10/wsat/Durable2PC");
            _dictionary.Add("http://schemas.xmlsoap.org/ws/2004/10/wsat/Volatile2PC");
            _dictionary.Add("Prepare");
            _dictionary.Add("Prepared");
            _dictionary.Add("ReadOnly");
            _dictionary.Add("Commit");
            _dictionary.Add("Rollback");
            _dictionary.Add("Committed");
            _dictionary.Add("Aborted");
            _dictionary.Add("Replay");
            _dictionary.Add("http://schemas.xmlsoap.org/ws/2004/10/wsat/Commit");
            _dictionary.Add("http://schemas.xmlsoap.org/ws/2004/10/wsat/Rollback");
            _dictionary.Add("http://schemas.xmlsoap.org/ws/2004/10/wsat/Committed");
            _dictionary.Add("http://schemas.xmlsoap.org/ws/2004/10/wsat/Aborted");
            _dictionary.Add("http://schemas.xmlsoap.org/ws/2004/10/wsat/Prepare");
            _dictionary.Add("http://schemas.xmlsoap.org/ws/2004/10/wsat/Prepared");
            _dictionary.Add("http://schemas.xmlsoap.org/ws/2004/10/wsat/ReadOnly");
            _dictionary.Add("http://schemas.xmlsoap.org/ws/2004/10/wsat/Replay");
            _dictionary.Add("http://schemas.xmlsoap.org/ws/2004/10/wsat/fault");
            _dictionary.Add("CompletionCoordinatorPortType");
            _dictionary.Add("CompletionParticipantPortType");
            _dictionary.Add("CoordinatorPortType");
            _dictionary.Add("ParticipantPortType");
            _dictionary.Add("InconsistentInternalState");
            _dictionary.Add("mstx");
            _dictionary.Add("Enlistment");
            _dictionary.Add("protocol");
            _dictionary.Add("LocalTransactionId");
            _dictionary.Add("IsolationLevel");
            _dictionary.Add("IsolationFlags");
            _dictionary.Add("Description");
            _dictionary.Add("Loopback");
            _dictionary.Add("RegisterInfo");
            _dictionary.Add("ContextId");
            _dictionary.Add("TokenId");
            _dictionary.Add("AccessDenied");
            _dictionary.Add("InvalidPolicy");
            _dictionary.Add("CoordinatorRegistrationFailed");
            _dictionary.Add("TooManyEnlistments");
            _dictionary.Add("Disabled");
            _dictionary.Add("ActivityId");
            _dictionary.Add("http://schemas.microsoft.com/2004/09/ServiceModel/Diagnostics");
            _dictionary.Add("http://docs.oasis-open.org/wss/oasis-wss-kerberos-token-profile-1.1#Kerberosv5APREQSHA1");
            _dictionary.Add("http://schemas.xmlsoap.org/ws/2002/12/policy");
            _dictionary.Add("FloodMessage");
            _dictionary.Add("LinkUtility");
            _dictionary.Add("Hops");
            _dictionary.Add("http://schemas.microsoft.com/net/2006/05/peer/HopCount");
            _dictionary.Add("PeerVia");
            _dictionary.Add("http://schemas.microsoft.com/net/2006/05/peer");
            _dictionary.Add("PeerFlooder");
            _dictionary.Add("PeerTo");
            _dictionary.Add("http://schemas.microsoft.com/ws/2005/05/routing");
            _dictionary.Add("PacketRoutable");
            _dictionary.Add("http://schemas.microsoft.com/ws/2005/05/addressing/none");
            _dictionary.Add("http://schemas.microsoft.com/ws/2005/05/envelope/none");
            _dictionary.Add("http://www.w3.org/2001/XMLSchema-instance");
            _dictionary.Add("http://www.w3.org/2001/XMLSchema");
            _dictionary.Add("nil");
            _dictionary.Add("type");
            _dictionary.Add("char");
            _dictionary.Add("boolean");
            _dictionary.Add("byte");
            _dictionary.Add("unsignedByte");
            _dictionary.Add("short");
            _dictionary.Add("unsignedShort");
            _dictionary.Add("int");
            _dictionary.Add("unsignedInt");
            _dictionary.Add("long");
            _dictionary.Add("unsignedLong");
            _dictionary.Add("float");
            _dictionary.Add("double");
            _dictionary.Add("decimal");
            _dictionary.Add("dateTime");
            _dictionary.Add("string");
            _dictionary.Add("base64Binary");
            _dictionary.Add("anyType");
            _dictionary.Add("duration");
            _dictionary.Add("guid");
            _dictionary.Add("anyURI");
            _dictionary.Add("QName");
            _dictionary.Add("time");
            _dictionary.Add("date");
            _dictionary.Add("hexBinary");
            _dictionary.Add("gYearMonth");
            _dictionary.Add("gYear");
            _dictionary.Add("gMonthDay");
            _dictionary.Add("gDay");
            _dictionary.Add("gMonth");
            _dictionary.Add("integer");
            _dictionary.Add("positiveInteger");
            _dictionary.Add("negativeInteger");
            _dictionary.Add("nonPositiveInteger");
            _dictionary.Add("nonNegativeInteger");
            _dictionary.Add("normalizedString");
            _dictionary.Add("ConnectionLimitReached");
            _dictionary.Add("http://schemas.xmlsoap.org/soap/envelope/");
            _dictionary.Add("actor");
            _dictionary.Add("faultcode");
            _dictionary.Add("faultstring");
            _dictionary.Add("faultactor");
            // Last entry, so it has the highest key. Appending after it is the only kind of change
            // that leaves every existing key, and so every message already encoded, readable.
            _dictionary.Add("detail");
        }

        /// <summary>
        /// Encodes the supplied message data into a binary soap message.
        /// </summary>
        /// <param name="messageData">The message data.</param>
        /// <returns>Returns a binary soap message.</returns>
        public static byte[] Encode(byte[] messageData) {
            // Wraps the caller's text XML bytes for reading; a null array makes the MemoryStream
            // constructor throw ArgumentNullException before anything else happens. The nested
            // using blocks dispose the writer, the streams and the reader in reverse order of
            // creation. If the copy throws, they are still disposed and the exception reaches the
            // caller with no result.
            using (var stream = new MemoryStream(messageData))
            {
                var xmlReaderSettings = new XmlReaderSettings();
                // With character checking off, the reader does not throw on characters outside the
                // XML character range. Such content reaches the binary writer instead of failing
                // the parse.
                xmlReaderSettings.CheckCharacters = false;
                // Apart from the character check, reading follows the XmlReaderSettings defaults.
                // The reader detects the text encoding of the input from its own bytes, using a
                // byte order mark or the XML declaration.
                using (var reader = XmlReader.Create(stream, xmlReaderSettings))
                {
                    // Buffer for the binary form; it grows as the writer pushes bytes into it and
                    // is read back with ToArray once the copy has finished.
                    using (var binaryStream = new MemoryStream())
                    {
                        // The writer gets the shared table, so a string the table holds can be
                        // written as its numeric key. The session argument is null, so no
                        // per-message dynamic dictionary is built and any string missing from the
                        // table is written out in full. The final false means disposing the writer
                        // does not close binaryStream.
                        using (var writer = XmlDictionaryWriter.CreateBinaryWriter(binaryStream, _dictionary, null, false))
                        {
                            // CopyXml drives both reader and writer. The returned bytes are
                            // exactly what it writes; this method adds nothing besides the final
                            // flush and snapshot.
                            CommonUtility.CopyXml(reader, writer);

                            // The binary writer buffers its output. Without this flush, the end of
                            // the message, or all of a short message, could still sit in the
                            // writer when ToArray runs and would be missing from the result.
                            writer.Flush();

                            // ToArray copies the bytes written so far into a new array sized to
                            // the stream's length, not its capacity, so the caller gets exactly
                            // the encoded message. It runs before the using blocks dispose the
                            // writer and the streams.
                            return binaryStream.ToArray();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Decodes the binary soap message into a string message.
        /// </summary>
        /// <param name="messageData">The message data.</param>
        /// <returns>Returns the string message.</returns>
        public static byte[] Decode(byte[] messageData) {
            // Wraps the binary input. As in Encode, a null array throws from the MemoryStream
            // constructor, and an exception from the reader or the copy reaches the caller after
            // all resources are disposed.
            using (var binaryStream = new MemoryStream(messageData))
            {
                // The reader maps each numeric key back to a string through the same shared table,
                // so only data written with this exact ordering decodes to the right names. The
                // quotas are set to their maximum values, so depth, string length, array length
                // and name table size are capped only at Int32.MaxValue, and a large or deeply
                // nested message is not rejected for its size.
                using (var reader = XmlDictionaryReader.CreateBinaryReader(binaryStream, _dictionary, XmlDictionaryReaderQuotas.Max))
                {
                    // Receives the decoded text. CloseOutput below keeps this stream open when the
                    // writer is disposed, although ToArray is taken before disposal in any case.
                    using (var stream = new MemoryStream())
                    {
                        // Turning CheckCharacters off lets characters outside the XML range
                        // through without an exception, matching the reader in Encode.
                        // ConformanceLevel.Auto lets the writer accept either a whole document or
                        // a fragment, whichever CopyXml produces. No indentation,
                        // NewLineHandling.None and no declaration mean the output holds only the
                        // copied nodes, with line breaks in text left as read. The bytes use
                        // whatever encoding PSEncodingHelper.UTF8 supplies.
                        var writerSettings = new XmlWriterSettings
                        {
                            CheckCharacters = false,
                            CloseOutput = false,
                            ConformanceLevel = ConformanceLevel.Auto,
                            Encoding = PSEncodingHelper.UTF8,
                            Indent = false,
                            NewLineHandling = NewLineHandling.None,
                            NewLineOnAttributes = false,
                            OmitXmlDeclaration = true,
                        };

                        // Creates the text writer over the output stream. It turns node calls into
                        // characters and encodes them to bytes with the configured encoding.
                        using (var writer = XmlWriter.Create(stream, writerSettings))
                        {
                            // Same copy routine as in Encode, here with the binary reader as
                            // source and the text writer as target. Running Encode and then Decode
                            // therefore passes a message through CopyXml twice.
                            CommonUtility.CopyXml(reader, writer);

                            // Pushes any characters still buffered in the writer, including its
                            // encoder, into the stream before the stream is read. Without this,
                            // the end of the text could be cut off.
                            writer.Flush();

                            // Hands back the text form as a new byte array rather than a string.
                            // Callers must decode it with the same encoding the writer used.
                            return stream.ToArray();
                        }
                    }
                }
            }
        }
    }
}
