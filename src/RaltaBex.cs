/*
 * Android-side static state: the context, the pending file-upload callback and camera image URI,
 * and a certificate check whose answer is Cores.RaltaBex.OverrideCertificate.
 */
using System.Net.Security;
using Android.Content;
using Android.Webkit;

namespace ElvaDex.Mobile.Patient.Droid
{
    public static class RaltaBex
    {
        public static Context Context;
        public static IValueCallback UploadMessage;
        public static Android.Net.Uri mCapturedImageURI;
        public static RemoteCertificateValidationCallback Validator = (sender, certificate, chain, errors) => Cores.RaltaBex.OverrideCertificate;
    }
}
