/*
 * Loads an XML file, takes the first CTe element and checks its embedded XML digital signature
 * against the first certificate carried in that signature's KeyInfo. Failing to read the file or
 * finding no CTe tag shows a message box and returns false. A missing signature or certificate
 * returns false without a message. The class is exposed to COM only through the interface, with no
 * class interface generated.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Xml;
using System.Windows.Forms;

namespace MUValidarAssinaturaCTe
{
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("E2F1ED7C-8D65-45AD-BEFE-FE1EC37CB93F")]
    [ProgId("MUValidarAssinaturaCTe")]
    public class MUValidarAssinaturaCTe : IMUValidarAssinaturaCTe
    {
        public bool ValidarAssinaturaDigCTe(string fileCTe)
        {
            XmlDocument xDoc = new XmlDocument();
            // Whitespace is kept because the signed digest covers the exact text, so normalizing
            // it would make a valid signature fail.
            xDoc.PreserveWhitespace = true;
            // With no resolver, external DTDs or entities are not fetched while loading.
            xDoc.XmlResolver = null;
            try
            {
                xDoc.Load(fileCTe);
            }
            catch (Exception exc)
            {
                MessageBox.Show("Não foi possivel ler o arquivo." + exc.Message);
                return false;
            }

            // Matching is on the qualified name "CTe", regardless of namespace.
            if (xDoc.GetElementsByTagName("CTe").Count != 0)
            {
                return CheckSignatureCTe(xDoc.GetElementsByTagName("CTe"));
            }
            else
            {
                MessageBox.Show("A tag 'CTe' não foi encontrada no XML.");
                return false;
            }


        }

        /// <summary>
        /// Método para extrair assinatura eletrônica de um XML e validar as mesmas .
        /// </summary>
        /// <param name="tagVal">Lista de nós da tag a ser validada ex: CTe</param>
        /// <returns>Retorna boolean se a assinatura é válida retorna True se não False.</returns>
        private static bool CheckSignatureCTe(XmlNodeList tagVal)
        {
            // Only the first CTe is checked, re-parsed on its own so the signature is verified
            // against a document holding just that element.
            string xmlString = tagVal[0].OuterXml;
            XmlDocument doc = new XmlDocument();
            doc.PreserveWhitespace = true;
            doc.LoadXml(xmlString);

            SignedXml signedXml = new SignedXml(doc);
            XmlNodeList nodeListSignature = doc.GetElementsByTagName("Signature");
            if (nodeListSignature.Count == 0)
            {
                return false;
            }
            signedXml.LoadXml((XmlElement)nodeListSignature[0]);

            System.Collections.IEnumerator enumerator = signedXml.KeyInfo.GetEnumerator();
            // Only the first KeyInfo clause is read, so if it is not X509Data the result is false
            // even when a later clause carries a certificate.
            KeyInfoX509Data x509Data = enumerator.MoveNext() ? enumerator.Current as KeyInfoX509Data : null;
            if (x509Data == null || x509Data.Certificates == null || x509Data.Certificates.Count == 0)
            {
                return false;
            }
            X509Certificate2 x509cert = (X509Certificate2)x509Data.Certificates[0];
            // With verifySignatureOnly false the certificate itself is also validated, so true
            // requires both a valid signature and a valid certificate.
            return signedXml.CheckSignature(x509cert, false);
        }
    }
}
