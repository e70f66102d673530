namespace InstallRootCertificate.Properties {

    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("InstallRootCertificate.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static byte[] Israeli_Goverment_1 {
            get {
                object obj = ResourceManager.GetObject("Israeli_Goverment_1", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] Israeli_Goverment_2 {
            get {
                object obj = ResourceManager.GetObject("Israeli_Goverment_2", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] PersonalID_Supervised_Operational_CA_2011 {
            get {
                object obj = ResourceManager.GetObject("PersonalID_Supervised_Operational_CA_2011", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] PersonalID_Supervised_Operational_CA_2019 {
            get {
                object obj = ResourceManager.GetObject("PersonalID_Supervised_Operational_CA_2019", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] PersonalID_Trustworthy_RootCA_2011 {
            get {
                object obj = ResourceManager.GetObject("PersonalID_Trustworthy_RootCA_2011", resourceCulture);
                return ((byte[])(obj));
            }
        }
    }
}
