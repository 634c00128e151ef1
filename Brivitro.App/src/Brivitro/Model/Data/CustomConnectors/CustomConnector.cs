/*
 * Loads a custom connector definition from XML, given either as raw bytes or as a file path, and
 * reads the connector name and code from it. It checks the embedded XML signature against a key
 * that must be present in PublicKeyStore. Load failures do not throw; their messages are collected
 * in Errors and an empty document is kept. Validity depends on a non-empty name and a code that
 * parses to a database type allowed for custom connectors. GetValidationErrorMessage turns those
 * same checks into user-facing text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Xml;
using Brivitro.App.Helpers.CustomConnectors;
using Brivitro.Shared.Enums;

namespace Brivitro.Model.Data.CustomConnectors
{
    /// <summary>
    /// Contains content of brivitrocon file and validates the content.
    /// </summary>
    public class CustomConnector
    {
        public string Name { get; set; }
        public XmlDocument Document { get; set; }
        public string Code { get; set; }
        public string FilePath { get; set; }
        public int? CustomConnectorId { get; set; }
        /// <summary>
        /// Receives exception messages from loading, so a caller can see why Document has no
        /// content.
        /// </summary>
        public List<string> Errors { get; } = new List<string>();
        public bool IsVerified { get; private set; }

        public bool ContainsProhibitedWords
        {
            get { return App.Helpers.CustomConnectors.CustomConnectorFileHelper.CheckIfContainsQueriesWithProhibitedWords(Document); }
        }

        /// <summary>
        /// For Code "X" and Name "Y" this gives "CUSTOM/X/Y".
        /// </summary>
        public string NameForTracking => "CUSTOM/" + Code + "/" + Name;

        public bool IsDriverSupported
        {
            get
            {
                // Parsing ignores case, and a null or unknown Code makes the connector
                // unsupported.
                if (!Enum.TryParse(typeof(SharedDatabaseTypeEnum.DatabaseType), Code, true, out var databaseTypeEnum))
                {
                    return false;
                }

                return SharedDatabaseTypeEnum.IsAvailableForCustomConnector((SharedDatabaseTypeEnum.DatabaseType)databaseTypeEnum);
            }
        }

        public bool IsValid => !String.IsNullOrEmpty(Name) && this.IsDriverSupported;

        public string FullConnectorName
            => $"{Name} ({CustomConnectorStorageTypeEnum.GetCustomConnectorTypeName(StorageType)} Custom Connector)";

        public CustomConnectorStorageTypeEnum.CustomConnectorStorageType StorageType { get; set; }

        /// <summary>
        /// Built from bytes, the connector defaults to Server storage and takes an optional id;
        /// FilePath stays unset.
        /// </summary>
        public CustomConnector(byte[] document, int? customConnectorId = null,
            CustomConnectorStorageTypeEnum.CustomConnectorStorageType customConnectorStorageType =
                CustomConnectorStorageTypeEnum.CustomConnectorStorageType.Server)
        {
            this.CustomConnectorId = customConnectorId;
            Document = LoadToInMemoryXmlDocument(document);
            StorageType = customConnectorStorageType;
            if (Document != null)
            {
                Name = CustomConnectorFileHelper.GetConnectorValue(Document, "ns:Connector");
                Code = CustomConnectorFileHelper.GetConnectorValue(Document, "ns:ConnectorCode");
                IsVerified = VerifySignature(Document);
            }
        }
        
        /// <summary>
        /// Built from a path, the connector defaults to User storage and keeps the path in
        /// FilePath; CustomConnectorId stays null.
        /// </summary>
        public CustomConnector(string customConnectorFilePath,
            CustomConnectorStorageTypeEnum.CustomConnectorStorageType customConnectorStorageType =
                CustomConnectorStorageTypeEnum.CustomConnectorStorageType.User)
        {
            FilePath = customConnectorFilePath;
            Document = LoadToInMemoryXmlDocument(customConnectorFilePath);
            StorageType = customConnectorStorageType;
            if (Document != null)
            {
                Name = CustomConnectorFileHelper.GetConnectorValue(Document, "ns:Connector");
                Code = CustomConnectorFileHelper.GetConnectorValue(Document, "ns:ConnectorCode");
                IsVerified = VerifySignature(Document);
            }
        }

        private XmlDocument LoadToInMemoryXmlDocument(string filePath)
        {
            // Whitespace is preserved because SignedXml computes the digest over the document text
            // as loaded. A null XmlResolver keeps Load from fetching external resources referenced
            // by the XML.
            var xmlDocument = new XmlDocument() { PreserveWhitespace = true, XmlResolver = null };
            try
            {
                xmlDocument.Load(filePath);
            }
            catch (Exception ex)
            {
                Errors.Add(ex.Message);
            }
            
            // The document is returned even when Load threw, so the constructors still read values
            // from it.
            return xmlDocument;
        }

        private XmlDocument LoadToInMemoryXmlDocument(byte[] bytes)
        {
            var xmlDocument = new XmlDocument() { PreserveWhitespace = true, XmlResolver = null };
            try
            {
                using (var ms = new MemoryStream(bytes))
                {
                    xmlDocument.Load(ms);
                }
            }
            catch (Exception ex)
            {
                Errors.Add(ex.Message);
            }
            
            return xmlDocument;
        }

        private static bool VerifySignature(XmlDocument xmlDocument)
        {
            var xmlSignature = new SignedXml(xmlDocument);
            // Only the first element named Signature is checked; with none, the connector is
            // unverified.
            var nodeList = xmlDocument.GetElementsByTagName("Signature");

            if (nodeList.Count <= 0) return false;

            xmlSignature.LoadXml((XmlElement)nodeList[0]);
            var publicKey = ExtractPublicKey(xmlSignature.KeyInfo);
            // The key taken from the signature's certificate must match an entry in
            // PublicKeyStore, otherwise verification stops with false before any cryptographic
            // check.
            if (!PublicKeyStore.ContainsKey(publicKey)) return false;

            var rsaProvider = new RSACryptoServiceProvider();
            rsaProvider.FromXmlString(publicKey);

            xmlSignature.SigningKey = rsaProvider;

            // CheckSignature validates the signed content against the RSA key rebuilt from the
            // matched public key.
            return xmlSignature.CheckSignature(rsaProvider);
        }

        private static string ExtractPublicKey(KeyInfo keyInfo)
        {
            // Walks KeyInfo clauses and returns the first RSA public key found in an X509
            // certificate, as XML without private parameters; returns null if there is none.
            if (keyInfo != null)
                foreach (var clause in keyInfo)
                    if (clause is KeyInfoX509Data keyData)
                        foreach (var cert in keyData.Certificates)
                            if (cert is X509Certificate2 certificate && certificate.PublicKey.Key is RSA rsa)
                                return rsa.ToXmlString(false);
            return null;
        }

        public string GetValidationErrorMessage()
        {
            StringBuilder message = new StringBuilder();
            // A valid connector yields an empty string. Otherwise the header line comes first,
            // then one line per failed check, then the closing hint.
            if (!IsValid)
            {
                message.AppendLine("The *.brivitrocon file contains errors.");

                if (String.IsNullOrEmpty(Name))
                {
                    message.AppendLine("Connector name between <Connector></Connector> tags is required.");
                }

                if (!IsDriverSupported)
                {
                    message.AppendLine($"Driver name between <ConnectorCode></ConnectorCode> tags is not supported in custom connectors.");
                }

                message.AppendLine("Please fix errors in *.brivitrocon file and try again.");
            }
            return message.ToString();
        }
    }
}
