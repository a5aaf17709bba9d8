namespace ISSQNOffline.Properties {
    /// <summary>
    /// Imagens dos botões. As originais não vieram com o código: cada uma é um PNG em branco de
    /// ISSQNOffline/Resources, embutido no executável.
    /// </summary>
    internal class Resources {

        private static System.Drawing.Bitmap Imagem(string nome) {
            return new System.Drawing.Bitmap(typeof(Resources).Assembly.GetManifestResourceStream("ISSQNOffline.Resources." + nome + ".png"));
        }

        internal static System.Drawing.Bitmap applications {
            get {
                return Imagem("applications");
            }
        }

        internal static System.Drawing.Bitmap close {
            get {
                return Imagem("close");
            }
        }

        internal static System.Drawing.Bitmap folder_open {
            get {
                return Imagem("folder_open");
            }
        }

        internal static System.Drawing.Bitmap up {
            get {
                return Imagem("up");
            }
        }
    }
}
