/*
 * Clears out previously installed certificates whose issuer matches a given name, then adds
 * certificates embedded as byte resources to the local machine's trusted root store and shows a
 * right-to-left confirmation box. Main drives the whole run, removing from three specific stores
 * before adding the five resources, so anything it adds is never caught by its own deletion pass.
 * Writing to LocalMachine stores needs administrator rights. Any exception from loading, opening
 * or adding ends the run before the message box.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security;
using System.Security.Cryptography.X509Certificates;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Diagnostics;

namespace InstallRootCertificate
{
    class Program
    {
        /// <summary>
        /// Returns true once the process has started, or after it exits when waitForExit is set,
        /// and false if any step throws, such as a missing executable. UseShellExecute must be
        /// false for output redirection to be allowed.
        /// </summary>
        public static bool OpenProcess(string path, string Arguments, bool waitForExit, ProcessWindowStyle windowStyle = ProcessWindowStyle.Hidden)
        {
            try
            {
                using (Process Shell = new Process())
                {
                    ProcessStartInfo info = new ProcessStartInfo();
                    info.Arguments = Arguments;
                    info.FileName = path;
                    info.WindowStyle = windowStyle;

                    Shell.StartInfo = info;
                    Shell.EnableRaisingEvents = true;
                    Shell.StartInfo.RedirectStandardOutput = true;
                    Shell.StartInfo.UseShellExecute = false;
                    Shell.Start();
                    if (waitForExit)
                        Shell.WaitForExit();

                    return true;
                }
            }
            catch
            {
                return false;
            }
        }
        static string[] GetFiles(string sourceFolder, string filters, System.IO.SearchOption searchOption)
        {
          // Each '|'-separated pattern is searched separately and the results concatenated, so
          // "*.cer|*.crt" returns the .cer files followed by the .crt files, and a file matching
          // both patterns appears twice.
          return filters.Split('|').SelectMany(filter => System.IO.Directory.GetFiles(sourceFolder, filter, searchOption)).ToArray();
        }

        static void Main(string[] args)
        {
            DeleteCertificates("PersonalID",  StoreName.My,                   StoreLocation.CurrentUser);
            DeleteCertificates("PersonalID", StoreName.CertificateAuthority, StoreLocation.LocalMachine);
            DeleteCertificates("PersonalID", StoreName.Root, StoreLocation.LocalMachine);

            InstallCertificate(Properties.Resources.Israeli_Goverment_1);
            InstallCertificate(Properties.Resources.Israeli_Goverment_2);
            InstallCertificate(Properties.Resources.PersonalID_Trustworthy_RootCA_2011);
            InstallCertificate(Properties.Resources.PersonalID_Supervised_Operational_CA_2011);
            InstallCertificate(Properties.Resources.PersonalID_Supervised_Operational_CA_2019);

            MessageBox.Show("התקנה הסתיימה בהצלחה", "התקנה", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
        }


        public static List<String> GetResourceFiles()
        {
            System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
            // These are the full manifest names, prefixed by the assembly's default namespace, as
            // ExtractResource expects.
            return assembly.GetManifestResourceNames().ToList();
        }

        private static void InstallCertificate(string fileName)
        {
            // The path is read as a certificate file and the certificate is added to the
            // machine-wide trusted root store.
            X509Certificate2 x509 = new X509Certificate2(fileName);
            X509Store store = new X509Store(StoreName.Root, StoreLocation.LocalMachine);
            store.Open(OpenFlags.ReadWrite);
            store.Add(x509);
            store.Close();
        }


        private static void InstallCertificate(byte[] bytes)
        {
            X509Certificate2 x509 = new X509Certificate2(bytes);
            X509Store store = new X509Store(StoreName.Root, StoreLocation.LocalMachine);
            store.Open(OpenFlags.ReadWrite);
            store.Add(x509);
            store.Close();
        }

        private static void InstallCertificateUsingCertUtil(string fileName)
        {
            string path = "certutil";
            // The -f switch forces the add, and the quotes keep a path containing spaces as one
            // argument; for "C:\a b.cer" the arguments are -addstore -f "Root" "C:\a b.cer".
            string arguments = " -addstore -f \"Root\" \"" + fileName + "\"";
            OpenProcess(path, arguments, true, ProcessWindowStyle.Hidden);
        }


        private static string GetFromResources(string resourceName)
        {
            System.Reflection.Assembly asm = System.Reflection.Assembly.GetExecutingAssembly();

            // The name is prefixed with the assembly name and a dot, so "x.cer" in assembly
            // InstallRootCertificate is looked up as "InstallRootCertificate.x.cer"; the content
            // is read as text.
            using (Stream sm = asm.GetManifestResourceStream(asm.GetName().Name + '.' + resourceName))
            {
                using (StreamReader sr = new StreamReader(sm))
                {
                    return sr.ReadToEnd();
                }
            }
        }


        private static byte[] ExtractResource(string filename)
        {
            System.Reflection.Assembly a = System.Reflection.Assembly.GetExecutingAssembly();
            using (Stream resFilestream = a.GetManifestResourceStream(filename))
            {
                // A name that matches no embedded resource yields null instead of an exception.
                if (resFilestream == null)
                    return null;


                byte[] ba = new byte[resFilestream.Length];
                resFilestream.Read(ba, 0, ba.Length);
                return ba;
            }
        }

        private static void DeleteCertificates(string issuedBy)
        {
            // Walks every StoreName value under CurrentUser, opening each store read-write in
            // turn.
            foreach (StoreName value in Enum.GetValues(typeof(StoreName)))
            {
                X509Store store = new X509Store(value, StoreLocation.CurrentUser);
                store.Open(OpenFlags.ReadWrite);

                X509Certificate2Collection certificates = store.Certificates
                                           .Find(X509FindType.FindByIssuerName, issuedBy, false);
                try
                {
                    foreach (X509Certificate2 cert in certificates)
                        store.Remove(cert);
                    
                }
                catch
                {
                    throw;
                }

                store.Close();
            }
        }

        private static void DeleteCertificates(string issuedBy, StoreName name, StoreLocation location)
        {
            X509Store store = new X509Store(name, location);
            var permission = new StorePermission(PermissionState.Unrestricted);
            permission.Flags = StorePermissionFlags.OpenStore;
            // The assert lets the open succeed under code access security when callers lack store
            // permission; MaxAllowed then opens with the highest access the account has.
            permission.Assert();
            store.Open(OpenFlags.ReadWrite | OpenFlags.MaxAllowed);
            X509Certificate2Collection certificates = store.Certificates
                                           .Find(X509FindType.FindByIssuerName, issuedBy, false);
            try
            {
                foreach (X509Certificate2 cert in certificates)
                    store.Remove(cert);
            }
            catch
            {
                throw;
            }

            store.Close();
        }
    }
}
