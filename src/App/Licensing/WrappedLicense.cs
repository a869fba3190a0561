/*
 * Adapts a LicenseSource to the System.ComponentModel.License base class, passing key reads and
 * disposal through to the wrapped source.
 */
namespace App.Licensing
{
    [System.Runtime.InteropServices.ComVisible(false)]
    internal class WrappedLicense : System.ComponentModel.License
    {
        private LicenseSource source;

        public WrappedLicense(LicenseSource source)
        {
            this.source = source;
        }

        public override string LicenseKey
        {
            // The key is read from the source on every access rather than copied at construction.
            get { return source.c2562976408ea2d303bca0cf47d45c42b; }
        }

        public override void Dispose()
        {
            // Disposal is passed to the source; the wrapper's only field is that source.
            source.cb06cafce6b4c2bb2af9187f62cfe9eee();
        }
        public LicenseSource Source { get { return source; } }
    }
}
