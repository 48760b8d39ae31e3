/*
 * Tests the CTe signature validator through its COM interface. Each test signs a fixed cteProc
 * document with a test certificate, writes it to the temp folder, may alter it, and expects
 * ValidarAssinaturaDigCTe to return true only when the content, the signature value and the
 * KeyInfo certificate are intact and the certificate is trusted. The constructor adds the trusted
 * certificate to the current user's root store and Dispose removes it; xUnit makes a new instance
 * for each test, so that trust lasts for one test at a time.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Xml;
using MUValidarAssinaturaCTe;
using Xunit;

namespace Tests
{
    public class ValidarAssinaturaCTeTests : IDisposable
    {
        /// <summary>
        /// The infCte Id is what the signature's Reference points to; CTeAssinado's "#…" URI must
        /// match it exactly.
        /// </summary>
        const string CTe =
            "<cteProc xmlns=\"http://www.portalfiscal.inf.br/cte\" versao=\"3.00\">" +
            "<CTe xmlns=\"http://www.portalfiscal.inf.br/cte\">" +
            "<infCte Id=\"CTe35201212345678000190570010000000011000000018\" versao=\"3.00\">" +
            "<ide><cUF>35</cUF><nCT>1</nCT></ide><vPrest><vTPrest>150.00</vTPrest></vPrest>" +
            "</infCte></CTe></cteProc>";

        static string PastaTestes([CallerFilePath] string arquivo = "") => Path.GetDirectoryName(arquivo);

        // certificado-confiavel-teste.pfx (self-signed, not a CA) is trusted in the user's root store
        // during each test; certificado-teste.pfx (self-signed) is never trusted.
        readonly X509Certificate2 confiavel = new X509Certificate2(
            new X509Certificate2(Path.Combine(PastaTestes(), "certificado-confiavel-teste.pfx"), "teste").Export(X509ContentType.Cert));

        /// <summary>
        /// The stored certificate comes from Export(X509ContentType.Cert), so only the public part,
        /// with no private key, goes into the root store.
        /// </summary>
        public ValidarAssinaturaCTeTests() => ArmazemRaiz(store => store.Add(confiavel));

        public void Dispose() => ArmazemRaiz(store => store.Remove(confiavel));

        static void ArmazemRaiz(Action<X509Store> acao)
        {
            using (var store = new X509Store(StoreName.Root, StoreLocation.CurrentUser))
            {
                // ReadWrite is needed for Add and Remove; on Windows, adding to the CurrentUser
                // root store can show a confirmation dialog.
                store.Open(OpenFlags.ReadWrite);
                acao(store);
            }
        }

        // Signs infCte as a CTe is signed (enveloped, C14N, RSA-SHA1, X509 certificate in KeyInfo)
        // and writes the file.
        static string CTeAssinado(string nome, string pfx = "certificado-confiavel-teste.pfx")
        {
            // Exportable keeps the private key usable for signing through PrivateKey.
            var certificado = new X509Certificate2(Path.Combine(PastaTestes(), pfx), "teste", X509KeyStorageFlags.Exportable);
            var doc = new XmlDocument { PreserveWhitespace = true };
            doc.LoadXml(CTe);
            var cte = (XmlElement)doc.GetElementsByTagName("CTe")[0];

            // SignedXml over the CTe element resolves the "#Id" reference to infCte inside the
            // document.
            var signed = new SignedXml(cte) { SigningKey = certificado.PrivateKey };
            signed.SignedInfo.SignatureMethod = SignedXml.XmlDsigRSASHA1Url;
            var referencia = new Reference("#CTe35201212345678000190570010000000011000000018") { DigestMethod = SignedXml.XmlDsigSHA1Url };
            // The enveloped transform leaves the Signature element out of the digest, and C14N
            // canonicalizes what remains before hashing.
            referencia.AddTransform(new XmlDsigEnvelopedSignatureTransform());
            referencia.AddTransform(new XmlDsigC14NTransform());
            signed.AddReference(referencia);
            var keyInfo = new KeyInfo();
            keyInfo.AddClause(new KeyInfoX509Data(certificado));
            signed.KeyInfo = keyInfo;
            signed.ComputeSignature();
            // The signature is appended to CTe as a sibling after infCte.
            cte.AppendChild(doc.ImportNode(signed.GetXml(), true));

            // The file name is fixed for each test, so each run overwrites the file.
            string caminho = Path.Combine(Path.GetTempPath(), nome + ".xml");
            doc.Save(caminho);
            return caminho;
        }

        [Fact]
        public void AssinaturaIntegraEValida()
        {
            IMUValidarAssinaturaCTe validador = new MUValidarAssinaturaCTe.MUValidarAssinaturaCTe();
            Assert.True(validador.ValidarAssinaturaDigCTe(CTeAssinado("cte-valido")));
        }

        [Fact]
        public void ConteudoOuAssinaturaAlteradosSaoInvalidos()
        {
            IMUValidarAssinaturaCTe validador = new MUValidarAssinaturaCTe.MUValidarAssinaturaCTe();

            string conteudo = CTeAssinado("cte-conteudo-alterado");
            // Changing 150.00 to 950.00 changes infCte's digest, so the stored DigestValue no
            // longer matches.
            File.WriteAllText(conteudo, File.ReadAllText(conteudo).Replace("<vTPrest>150.00<", "<vTPrest>950.00<"));
            Assert.False(validador.ValidarAssinaturaDigCTe(conteudo));

            string assinatura = CTeAssinado("cte-assinatura-alterada");
            var doc = new XmlDocument { PreserveWhitespace = true };
            doc.Load(assinatura);
            var valor = doc.GetElementsByTagName("SignatureValue")[0];
            char[] bytes = valor.InnerText.ToCharArray();
            // Flipping one base64 character (to B if it was A, otherwise to A) always changes the
            // value and keeps it valid base64, so only the RSA check fails.
            bytes[10] = bytes[10] == 'A' ? 'B' : 'A';
            valor.InnerText = new string(bytes);
            doc.Save(assinatura);
            Assert.False(validador.ValidarAssinaturaDigCTe(assinatura));
        }

        [Fact]
        public void CertificadoAutoassinadoEInvalido()
        {
            IMUValidarAssinaturaCTe validador = new MUValidarAssinaturaCTe.MUValidarAssinaturaCTe();
            // Signed correctly but with a certificate never added to the root store, so only the
            // trust check can reject it.
            Assert.False(validador.ValidarAssinaturaDigCTe(CTeAssinado("cte-autoassinado", "certificado-teste.pfx")));
        }

        [Fact]
        public void SemAssinaturaOuSemCertificadoEInvalido()
        {
            IMUValidarAssinaturaCTe validador = new MUValidarAssinaturaCTe.MUValidarAssinaturaCTe();

            // First the whole Signature is removed, then, in a new file, only KeyInfo, which
            // leaves a signature with no certificate to check it against.
            foreach (string tag in new[] { "Signature", "KeyInfo" })
            {
                string caminho = CTeAssinado("cte-sem-" + tag);
                var doc = new XmlDocument { PreserveWhitespace = true };
                doc.Load(caminho);
                var no = doc.GetElementsByTagName(tag)[0];
                no.ParentNode.RemoveChild(no);
                doc.Save(caminho);
                Assert.False(validador.ValidarAssinaturaDigCTe(caminho));
            }
        }
    }
}
